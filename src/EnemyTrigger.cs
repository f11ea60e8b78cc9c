/*
 * Makes the sphere collider a trigger sized by radius and, on the first Player-tagged entry, calls
 * getAlert on the TerroristController found on this object or a parent.
 */
using UnityEngine;

[RequireComponent(typeof(SphereCollider))]

public class EnemyTrigger : MonoBehaviour {
	
	bool isEnemyTrigger;
	
	public float radius = 5.0f;

	// Use this for initialization
	void Start () {

		Invoke ("SetInitialReferences", 2.0f);

		GetComponent<SphereCollider> ().radius = radius;
		
		GetComponent<SphereCollider> ().isTrigger = true;
		
	}
	
	void SetInitialReferences ()
	{
		GetComponent<SphereCollider>().enabled =  true;
	}
	private void OnTriggerEnter (Collider other)
	{
		
		if (!isEnemyTrigger && other.gameObject.tag.Equals ("Player")) {
			// This latches, so later entries never raise the alert again.
			isEnemyTrigger = true;

			gameObject.GetComponentInParent<TerroristController>().getAlert();
			
			
		}
		
		
		
		
	}
}
