using UnityEngine;

public class canvasui : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The check lets this canvas load in scenes that have no AdsManager.
		if (AdsManager.Instance) {
			AdsManager.Instance.SetCanvas (this.gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
