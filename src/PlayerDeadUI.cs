/*
 * Drives the death screen. Each enable restarts a five-second countdown with the watch-video panel
 * showing. When the countdown passes zero, Update swaps to the pay-cash panel. Recovery comes
 * either from a finished rewarded ad or from paying the fine out of the saved TotalCash, and both
 * paths end in RecoveryFromDead, which revives the player through GameManager and hides the
 * screen.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

public class PlayerDeadUI : MonoBehaviour {
    public Text TimeTxt;
    public Text descriptionTxt;
    public Text fineTxt;
    public Button PayFineBtn,WatchVideoBtn;
    public GameObject PayCashPanel,WatchVideoPanel;

    private float timer;
    /// <summary>
    /// Counts down from 5 s each time the screen is enabled.
    /// </summary>
    public float timeToPay = 5f;
    private bool timesUp = false;
    private string des = string.Empty;
    private int fine;

    void OnEnable()
    {
        // Any value set in the inspector is overwritten here on each enable.
        timeToPay = 5f;
        timesUp = false;
        WatchVideoPanel.SetActive(true);
        PayFineBtn.onClick.RemoveAllListeners();
        PayFineBtn.onClick.AddListener(() => payingRecoveryFee());
        WatchVideoBtn.onClick.RemoveAllListeners();
        WatchVideoBtn.onClick.AddListener(() => watchVideo());
    }

    public void setDetails(string _recoverMsg,int _fine)
    {
        fineTxt.text = _fine.ToString();
        fine = _fine;
        StopAllCoroutines();
        StartCoroutine(typeDescription(_recoverMsg));
    }

    void Update()
    {
        if (!timesUp)
        {
            timeToPay -= Time.deltaTime;
            // The timer is clamped to 0 and the panels are swapped on the first frame it drops
            // below zero; timesUp then stops any further updates.
            if (timeToPay < 0)
            {
                timeToPay = 0;
                timesUp = true;
                WatchVideoPanel.SetActive(false);
                PayCashPanel.SetActive(true);
            }
            // For example, 3.7 s left shows "00h 00m 03s"; the frame that runs out shows "00h 00m
            // 00s".
            TimeSpan t = TimeSpan.FromSeconds(timeToPay);
            TimeTxt.text = string.Format("{0:D2}h {1:D2}m {2:D2}s", t.Hours, t.Minutes, t.Seconds);
        }
    }
    IEnumerator typeDescription(string desc)
    {
        this.des = desc;
        descriptionTxt.text = string.Empty;
        foreach (char letter in des.ToCharArray())
        {
            descriptionTxt.text += letter;
            yield return new WaitForEndOfFrame();
        }
    }

    void watchVideo()
    {
        if (AdsManager.Instance)
        {
            // The callback is subscribed just before the ad is requested so that its result
            // reaches this screen.
            AdsManager.Instance.OnRewardedVideoCallBack += AdsManager_Instance_OnRewardedVideoCallBack;
            AdsManager.Instance.ShowUnityAds_RewardedVideo(RewardType.DeadUI, 100);
        }
    }

    private void AdsManager_Instance_OnRewardedVideoCallBack(RewardVideoResults _result, RewardType _rewardType, int _valueOfReward)
    {
        // Only a finished DeadUI ad revives the player; skipped or failed results do nothing.
        if (_rewardType == RewardType.DeadUI && _result == RewardVideoResults.Finished)
        {
            FindObjectOfType<PlayerDeadUI>().RecoveryFromDead();
        }
        // The handler removes itself after any result, so a new request must subscribe again.
        AdsManager.Instance.OnRewardedVideoCallBack -= AdsManager_Instance_OnRewardedVideoCallBack;
    }

    public void CallBackForVideo(bool status)
    {
        if (status == true)
        {
        }
    }

    void payingRecoveryFee()
    {
        // PlayerPrefs.GetInt returns 0 when TotalCash has never been saved.
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - fine);
        RecoveryFromDead();
    }
    public void RecoveryFromDead()
    {
        GameManager.Instance.RecoverPlayer();
        gameObject.SetActive(false);
    }

}
