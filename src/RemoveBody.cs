using UnityEngine;

public class RemoveBody : MonoBehaviour {
	
	/// <summary>
	/// Hidden from the Inspector, so every body stays five seconds unless code changes the value.
	/// </summary>
	[HideInInspector]
	public float bodyStayTime = 5;
	private float startTime;
	[Tooltip("Weapon item pickup that should be spawned after NPC dies (used for single capsule collider NPCs which instantiate ragdoll on death).")]
	public GameObject GunPickup;
	
	
	// Use this for initialization
	void  Start (){
		
		//record the time of instantiation so body can be deleted later
		startTime = Time.time;
		
		
	}
	
	// Update is called once per frame
	void  FixedUpdate (){
		
		//when stay time is met, release the weapon pickup and delete the body
		if (startTime + bodyStayTime < Time.time)
		{	
			
			// Checked every physics step. A body started at 10 s is removed on the first step
			// after 15 s.
			if (GunPickup)
			{
				//remove weapon parent, so it stays in world when body is removed
				GunPickup.transform.parent = null;
				
			}
			
			//delete body
			Destroy (gameObject);
		}
		
	}
}
