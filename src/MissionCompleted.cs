/*
 * Shows the mission-complete screen. On enable it resets the mission state in GameManager, logs an
 * ads event and hides the Accept button. setDetails must be called while the object is active,
 * since it starts the coroutine that types the description. The button appears once the typing is
 * done and pays out the stored reward.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MissionCompleted : MonoBehaviour {

    public Text objTxt;
    public Text descriptionTxt;
    public Text rewardTxt;

    public Button AcceptBtn;

    private string des;
    private int reward;
    void OnEnable()
    {
        AcceptBtn.onClick.RemoveAllListeners();
        AcceptBtn.onClick.AddListener(() => AcceptReward());
        // Kept hidden until typeDescription has finished, so the reward cannot be claimed in the
        // middle of the text.
        AcceptBtn.gameObject.SetActive(false);
        GameManager.Instance.ResetMissionState();
		AdsManager.Instance.SetEvent("level complete");
    }
    void OnDisable()
    {
        StopAllCoroutines();
    }

    public void setDetails(string _missionObj,string _description,int _rewards)
    {
        objTxt.text = _missionObj;
        rewardTxt.text = _rewards.ToString();
        reward = _rewards;
        StopAllCoroutines();
        StartCoroutine(typeDescription(_description));
    }

    IEnumerator typeDescription(string desc)
    {
        this.des = desc;
        descriptionTxt.text = string.Empty;
        // One character per frame, with the first shown straight away; an empty description shows
        // the button at once.
        foreach(char letter in des.ToCharArray())
        {
            descriptionTxt.text += letter;
            yield return new WaitForEndOfFrame();
        }
        AcceptBtn.gameObject.SetActive(true);
    }

    void AcceptReward()
    {
        GameManager.Instance.AcceptReward(reward);
        gameObject.SetActive(false);
		 // The rate-us popup comes after the reward is granted and the screen is hidden.
		 if (AdsManager.Instance != null) {
			 AdsManager.Instance.ShowRateUsPopUp();
        }
    }
}
