/*
 * Drives the mission offer panel: a setMission overload fills the objective, reward and time texts
 * and wires the Accept button, and the bool overload shows or hides the whole panel. Each time the
 * panel is enabled it starts on the message box with the mission body hidden. Accept hides the
 * panel, reports to GameManager and then loads the current level through ah_LevelManager. Decline
 * only hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class MissionCall : MonoBehaviour {

    public GameObject MessageBox;
    public GameObject MissionBody;

    public Text ObjectiveTxt;
    public Text RewardTxt;
    public Text TimeTxt;

	public Button AcceptBtn;
	public Button DeclineBtn;

    /// <summary>
    /// Stored by the setMission overloads but not read anywhere in this class.
    /// </summary>
    private float missionTime;
    private float rideTime;
    private int missionTarget;

    void OnEnable()
    {
        MessageBox.SetActive(true);
        MissionBody.SetActive(false);
        // Clearing listeners first keeps repeated enables from stacking handlers, so one click
        // runs DeclineMission once.
        DeclineBtn.onClick.RemoveAllListeners();
        DeclineBtn.onClick.AddListener(() => DeclineMission());
    }
    public void setMission(bool show)
    {
        gameObject.SetActive(show);
    }
    public void setMission(string objective,int reward,float time,int totalTarget)
    {

        // TimeSpan.Hours drops whole days, so 3725 s shows "01h 02m 05s" while 90000 s (25 h)
        // shows "01h".
        TimeSpan t = TimeSpan.FromSeconds(time);
        TimeTxt.text = string.Format("{0:D2}h {1:D2}m {2:D2}s", t.Hours, t.Minutes, t.Seconds);

        ObjectiveTxt.text = objective;
        RewardTxt.text = reward + " $";
        AcceptBtn.onClick.RemoveAllListeners();
        AcceptBtn.onClick.AddListener(() => AcceptMission());

        missionTime = time;
        missionTarget = totalTarget;
    }
    /// <summary>
    /// Unlike the overload above, this one leaves missionTarget unchanged.
    /// </summary>
    public void setMission(string objective, int reward,float totalRidingTime,string ridingType)
    {
        missionTime = totalRidingTime;
        TimeSpan t = TimeSpan.FromSeconds(missionTime);
        TimeTxt.text = string.Format("{0:D2}: {1:D2}: {2:D2}:", t.Hours, t.Minutes, t.Seconds);


        // The riding type is put in front of the objective, e.g. "Bike: Reach the docks".
        ObjectiveTxt.text = ridingType + ": " + objective;
        RewardTxt.text = reward + " $";
        AcceptBtn.onClick.RemoveAllListeners();
        AcceptBtn.onClick.AddListener(() => AcceptMission());
    }
    public void setMission(string objective, int reward,float time)
    {
		TimeSpan t = TimeSpan.FromSeconds(time);
		TimeTxt.text = string.Format("{0:D2}: {1:D2}: {2:D2}", t.Hours, t.Minutes, t.Seconds);
        ObjectiveTxt.text = objective;
        RewardTxt.text = reward + " $";
        AcceptBtn.onClick.RemoveAllListeners();
        AcceptBtn.onClick.AddListener(() => AcceptMission());

        missionTime = time;
    }
    void AcceptMission()
    {
        gameObject.SetActive(false);
        // GameManager is notified before the level load starts.
        GameManager.Instance.AcceptedMission();
		ah_LevelManager.Instance.LoadCurrentLevel();
    }
    void DeclineMission() {
        gameObject.SetActive(false);
    }
}
