using UnityEngine;
public class ah_ItemPickable : MonoBehaviour {
	bool isCollected;
	string ItemName = string.Empty;
	// Use this for initialization
	void Start () {

		// The name is read once at Start, so renaming the object later does not change ItemName.
		this.ItemName = this.transform.gameObject.name;

		
	}

	void  OnCollisionEnter (Collision other)
	{
		
		if (other.gameObject.tag.Equals ("Player") && !isCollected) {
			isCollected = true;
			other.gameObject.GetComponent<ah_UserDataController> ().ItemPickedUp (this.ItemName);
			DestoryThis ();
		}
		
		
		
	}
	void  OnCollisionExit (Collision other)
	{
		
		if (other.gameObject.tag.Equals ("Player")) {
			
		}
		
		
		
	}

	public void  DestoryThis ()
	{
		
		
		
		
		
		// This destroys the whole GameObject, not just this component.
		Destroy (this.gameObject);
		
		
	}
	
	


	
	
}
