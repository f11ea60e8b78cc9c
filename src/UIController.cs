/*
 * Forwards alerts to the AlertBox on AlertBoxPrefab, loads scenes through a LoadingPanel prefab
 * placed under MainCanvas, and credits rewarded-video cash. Start registers this object with
 * AdsManager as its canvas.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIController : MonoBehaviour {
	public GameObject AlertBoxPrefab;
	public GameObject MainCanvas;
	public void setAlert(string title, string desc, string btnMsg, string act)
	{
		AlertBoxPrefab.GetComponent<AlertBox>().Setup(title, desc, btnMsg, act);
	}

	void Start(){
		AdsManager.Instance.SetCanvas(gameObject);
	}

    /*******************Scene Actions*************************/

    public void OpenScene(string SceneName)
    {
        // Resources.Load finds the prefab only if an asset named LoadingPanel sits under a
        // Resources folder.
        GameObject loading = Instantiate(Resources.Load("LoadingPanel")) as GameObject;
        loading.GetComponent<SceneLoading>().OpenScene(SceneName);
        // Passing false keeps the panel's local UI layout instead of preserving its world
        // position.
        loading.transform.SetParent(MainCanvas.transform, false);
    }

    //***********************Rewarded Videos****************************//
    public void OnRewardedVideoComplete(int cash)
    {
        setAlert("Congrats!", "You have been rewarded with " + cash, "OK", "ok");
        EventHandlers.updateCash(cash);
    }

}
