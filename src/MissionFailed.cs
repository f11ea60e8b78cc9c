/*
 * Shows the mission-failed screen in the same way as the completion screen. On enable it resets
 * the mission state and hides the Accept button. setDetails types the failure message one
 * character per frame and then shows the button. Accepting passes the bonus to
 * GameManager.AcceptReward and hides the screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MissionFailed : MonoBehaviour {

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
        // Hidden until the message has been fully typed.
        AcceptBtn.gameObject.SetActive(false);
        GameManager.Instance.ResetMissionState();
    }
    void OnDisable()
    {
        StopAllCoroutines();
    }

    public void setDetails(string _missionObj, string _failedMsg,int _bonus)
    {
        objTxt.text = _missionObj;
        rewardTxt.text = _bonus.ToString();
        // The bonus is paid through the same AcceptReward path that a completed mission uses.
        reward = _bonus;
        StopAllCoroutines();
        StartCoroutine(typeDescription(_failedMsg));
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
        AcceptBtn.gameObject.SetActive(true);
    }

    void AcceptReward()
    {
        GameManager.Instance.AcceptReward(reward);
        gameObject.SetActive(false);
    }
}
