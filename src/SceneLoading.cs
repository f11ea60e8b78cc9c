/*
 * Runs the loading screen. On enable it resets the bar and the percentage to zero. An OpenScene
 * overload starts an asynchronous load and raises isLoadingScene. While that load is still
 * running, Update copies its progress into the bar and the percentage text.
 */
using UnityEngine;
using UnityEngine.UI;


public class SceneLoading : MonoBehaviour {
	public float percentage;
	public float fillerAmount;

	public Text PercentageTxt;
	public Image BarFiller;

	private bool isLoadingScene = false;
	private AsyncOperation AsyncLoading;
	public bool ShowAds;
	void OnEnable()
	{
		// Restores normal time scale whenever the loading screen appears.
		Time.timeScale = 1;
        percentage = 0;
	    fillerAmount = 0;
	    // The "00" format pads to two digits, so 5 shows as "05%".
	    PercentageTxt.text = Mathf.RoundToInt(percentage).ToString("00") + "%";
		BarFiller.fillAmount = fillerAmount;
	}

    public void OpenScene(string SceneName)
    {
        if (AdsManager.Instance != null)
        {
            // Only the overload that takes a scene name notifies AdsManager.
            AdsManager.Instance.OnLoading();
        }
        AsyncLoading = Application.LoadLevelAsync(SceneName);
        if (AsyncLoading != null)
        {
			isLoadingScene = true;
		}
	}

    public void OpenScene(int SceneID)
    {

         
        AsyncLoading = Application.LoadLevelAsync(SceneID);
        if (AsyncLoading != null)
        {
			isLoadingScene = true;
		}
	}

    void Update()
    {
        // isLoadingScene is set only when AsyncLoading is non-null, so the operation can be read
        // safely here.
        if (isLoadingScene && !AsyncLoading.isDone)
        {
			fillerAmount = AsyncLoading.progress;
		    // A progress of 0.456 gives 45.6, shown as "46%".
		    percentage = fillerAmount * 100;
			BarFiller.fillAmount = fillerAmount;
			PercentageTxt.text = Mathf.RoundToInt(percentage).ToString("00") + "%";
            if (ShowAds)
            {
            }
		}
	}
}
