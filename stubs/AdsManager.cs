// Stand-in for the ads and billing service: shows no ads and prints what was asked; purchases answer unpaid.
using UnityEngine;

public enum RewardType { DeadUI, Cash }

public enum RewardVideoResults { Finished, Skipped }

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    public delegate void OnRewardedVideo(RewardVideoResults result, RewardType rewardType, int valueOfReward);
    public event OnRewardedVideo OnRewardedVideoCallBack;
    public event System.Action<bool, string> OnItemPurchased;

    /// <summary>Purchases answer unpaid; only a test's own call sets this.</summary>
    public bool answerPaid;
    /// <summary>How rewarded videos end: watched to the end unless a test says skipped.</summary>
    public RewardVideoResults videoResult;

    // One copy is kept across scenes; a second one removes itself.
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Tell(string what) { print("AdsManager: " + what); }

    public void SetEvent(string eventName) { Tell("event " + eventName); }
    public void OnGameComplete() { Tell("game complete"); }
    public void OnGameFail() { Tell("game fail"); }
    public void OnGamePause() { Tell("game pause"); }
    public void OnHomeButton() { Tell("home button"); }
    public void OnExitScreen() { Tell("exit screen"); }
    public void OnLoading() { Tell("loading"); }
    public void ShowBanner() { Tell("banner"); }
    public void ShowRemoveAdsPopUp() { Tell("remove ads popup"); }
    public void ShowRateUsPopUp() { Tell("rate us popup"); }
    public void SetCanvas(GameObject canvas) { Tell("canvas " + canvas.name); }

    public void PurchaseProduct(string productID)
    {
        Tell("purchase " + productID + (answerPaid ? ": paid" : ": unpaid"));
        if (OnItemPurchased != null)
            OnItemPurchased(answerPaid, productID);
    }

    /// <summary>Shows no ad: the video ends as videoResult says.</summary>
    public void ShowUnityAds_RewardedVideo(RewardType rewardType, int value)
    {
        Tell("rewarded video " + rewardType + " " + value);
        if (OnRewardedVideoCallBack != null)
            OnRewardedVideoCallBack(videoResult, rewardType, value);
    }
}
