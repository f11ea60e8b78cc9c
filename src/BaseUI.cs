using UnityEngine;

/// <summary>
/// Base of the menu screen: shows the cash on waking and offers the play, video reward and share
/// actions that the menu binds to its buttons.
/// </summary>
public abstract class BaseUI : MonoBehaviour
{
    void Awake()
    {
        PlayerCashUpdated(EventHandlers.getTotalCash());
    }

    public virtual void Start()
    {
    }

    public abstract void PlayerCashUpdated(int PlayerCash);

    public abstract void PlayerInfo(string PlayerName);

    public void PlayGame()
    {
        FindObjectOfType<UIController>().OpenScene("GamePlay");
    }

    public void WatchVideo()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnRewardedVideoCallBack += AdsManager_Instance_OnRewardedVideoCallBack;
            AdsManager.Instance.ShowUnityAds_RewardedVideo(RewardType.Cash, 500);
        }
    }

    private void AdsManager_Instance_OnRewardedVideoCallBack(RewardVideoResults _result, RewardType _rewardType, int _valueOfReward)
    {
        if (_rewardType == RewardType.Cash && _result == RewardVideoResults.Finished)
        {
            FindObjectOfType<UIController>().OnRewardedVideoComplete(_valueOfReward);
        }
        AdsManager.Instance.OnRewardedVideoCallBack -= AdsManager_Instance_OnRewardedVideoCallBack;
    }

    public void ShareGame()
    {
        // Shares the same store page that RateUs opens.
        Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + System.Uri.EscapeDataString("https://play.google.com/store/apps/details?id=" + Application.identifier));
    }
}
