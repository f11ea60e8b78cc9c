/*
 * Marks a mission start point. When the player enters its trigger, it hands itself to GameManager.
 * When the player leaves, it clears the mission status and deactivates itself.
 */
using UnityEngine;

public class MissionPoint : MonoBehaviour {

    public enum LevelType { Ultimate_Killing ,Kill_Gangsters,Vehicle_Steeling_Roaming, Bike_Steeling_Roaming ,HitTarget } ;
   public LevelType typeOfLevel;

	void Start () {
        
	}
	
	void Update () {
	
	}

	void OnTriggerEnter(Collider Coll){
		if (Coll.tag == "Player") {
            GameManager.Instance._LoadCurrentMission(this);
		}
	}

    void OnTriggerExit(Collider Coll)
    {
        if (Coll.tag == "Player")
        {
            GameManager.Instance.setMissionStatus(false);
            // Once deactivated, the point cannot trigger again until something re-enables it.
            gameObject.SetActive(false);
        }
    }
}
