/*
 * Drives the mission HUD. For each mission type it shows one group of GameObjects, hides the other
 * groups and fills that group's timer. It also writes kill counts, cash and police threat, and
 * formats every countdown as hours, minutes and seconds through TimeSpan. Shooting forwards the
 * fire button state to GameManager. ResetUI hides all four groups before another mission sets one
 * up.
 */
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using UnityEngine;
public class UIManager : MonoBehaviour {

    public MissionCall MissionReceived;
    public MissionCompleted MissionCompleted;
    public MissionFailed MissionFailed;
    public BustedPolice Busted;
    public PlayerDeadUI playerDeadUI;
    
    [Space(10)]
    [Header("HUD Elements")]
    public Text TimerTxt;
    public Text _bikeRideTimeTxt,_carRideTimeTxt;
    public Text CiviliansKillCountTxt;
    public Text GangsterKillCountTxt;
    public Text CashTxt;
    /// <summary>
    /// Each array holds the HUD objects for one mission type; UpdateHUDUI enables one array and
    /// disables the other three.
    /// </summary>
    public GameObject[] OnCiviliansKillsMissionUI;
    public GameObject[] OnGangsterKillsMissionUI;
    public GameObject[] OnBikeRidingMissionUI;
    public GameObject[] OnCarRidingMissionUI;
    /// <summary>
    /// This panel is shown only while the current threat is above zero.
    /// </summary>
    public PoliceFine PoliceThreat;
    public GameObject CallerPanel;
    public GameObject ShootBtn;
    public void UpdateCollectedCash(int value)
    {
        CashTxt.text = "$ " + value.ToString();
    }

    public void ShowCaller(bool active)
    {
        CallerPanel.SetActive(active);
    }
    public void enableShootBtn(bool _enable)
    {
        ShootBtn.SetActive(_enable);
    }

    public void Shooting(bool _shoot)
    {
        GameManager.Instance.FirePlayerVehicle(_shoot);
    }
    /// <summary>
    /// Only visibility changes here; timer and counter texts keep their last values.
    /// </summary>
    public void ResetUI()
    {
       foreach (GameObject ui in OnCiviliansKillsMissionUI)
        {
            ui.SetActive(false);
          
        }

        foreach (GameObject ui in OnGangsterKillsMissionUI)
        {
            ui.SetActive(false);
      
        }

        foreach (GameObject ui in OnBikeRidingMissionUI)
        {
            ui.SetActive(false);
        }
        foreach (GameObject ui in OnCarRidingMissionUI)
        {
            ui.SetActive(false);
        }
    }

    /// <summary>
    /// The group is chosen by mp.typeOfLevel. A type that matches none of the four branches leaves
    /// every group as it was.
    /// </summary>
    public void UpdateHUDUI(MissionPoint mp)
    {
        if (mp.typeOfLevel == MissionPoint.LevelType.Bike_Steeling_Roaming)
        {
            foreach (GameObject ui in OnCiviliansKillsMissionUI)
            {
                ui.SetActive(false);

            }

            foreach (GameObject ui in OnGangsterKillsMissionUI)
            {
                ui.SetActive(false);

            }
            foreach (GameObject ui in OnCarRidingMissionUI)
            {
                ui.SetActive(false);
            }
            foreach (GameObject ui in OnBikeRidingMissionUI)
            {
                ui.SetActive(true);

                // This call sits inside the loop, so it runs once per group object and not at all
                // if the array is empty. It starts from zero elapsed time, with the text faded to
                // half alpha.
                setBikeRideTimer(GameManager.Instance.getCurrentMissionSelected().getTime(), 0, false);
            }
        }
        else if (mp.typeOfLevel == MissionPoint.LevelType.Vehicle_Steeling_Roaming)
        {
            foreach (GameObject ui in OnCiviliansKillsMissionUI)
            {
                ui.SetActive(false);

            }
            foreach (GameObject ui in OnGangsterKillsMissionUI)
            {
                ui.SetActive(false);

            }
            foreach (GameObject ui in OnBikeRidingMissionUI)
            {
                ui.SetActive(false);
            }
            foreach (GameObject ui in OnCarRidingMissionUI)
            {
                ui.SetActive(true);

                // This mirrors the bike branch, using the car timer text and the selected
                // mission's time.
                setCarRideTimer(GameManager.Instance.getCurrentMissionSelected().getTime(), 0, false);
            }
        }
        else if(mp.typeOfLevel == MissionPoint.LevelType.Ultimate_Killing)
        {
            foreach (GameObject ui in OnGangsterKillsMissionUI)
            {
                ui.SetActive(false);

            }
            foreach (GameObject ui in OnBikeRidingMissionUI)
            {
                ui.SetActive(false);
            }
            foreach (GameObject ui in OnCarRidingMissionUI)
            {
                ui.SetActive(false);
            }
            foreach (GameObject ui in OnCiviliansKillsMissionUI)
            {
                ui.SetActive(true);

                // This branch shows GameManager's CurrentTime, while the gangster branch shows the
                // selected mission's getTime.
                setTimer(GameManager.Instance.CurrentTime);
            }
        }
        else if (mp.typeOfLevel == MissionPoint.LevelType.Kill_Gangsters)
        {
            foreach (GameObject ui in OnCiviliansKillsMissionUI)
            {
                ui.SetActive(false);

            }
            foreach (GameObject ui in OnBikeRidingMissionUI)
            {
                ui.SetActive(false);
            }
            foreach (GameObject ui in OnCarRidingMissionUI)
            {
                ui.SetActive(false);
            }
            foreach (GameObject ui in OnGangsterKillsMissionUI)
            {
                ui.SetActive(true);

                setTimer(GameManager.Instance.getCurrentMissionSelected().getTime());
            }
        }
    }
    public void UpdateCivilianKills(int kills)
    {
        CiviliansKillCountTxt.text = kills.ToString();
    }

    public void UpdateTargetKills(int killTarget, int totalTarget)
    {
        print("Killed: " + killTarget.ToString());
        // For example, 3 kills out of 10 shows as 3/10.
        GangsterKillCountTxt.text = killTarget.ToString() + "/" + totalTarget.ToString();
    }

    public void UpdatePoliceThreat(int currentThreat, int totalThreat)
    {
        // setThreatLevel still runs at zero, so the hidden panel receives the reset level as well.
        if (currentThreat > 0)
        {
            PoliceThreat.gameObject.SetActive(true);
        }
        else
        {
            PoliceThreat.gameObject.SetActive(false);
        }
        PoliceThreat.setThreatLevel(currentThreat);
    }
    public void setTimer(float t)
    {
       
        // For example, 3725 seconds shows as 01h 02m 05s. Hours is only the hours component, so
        // 90000 seconds (one day and one hour) shows as 01h.
        TimeSpan time = TimeSpan.FromSeconds(t);
        TimerTxt.text = string.Format("{0:D2}h {1:D2}m {2:D2}s", time.Hours, time.Minutes, time.Seconds);
    }

    public void setBikeRideTimer(float totalTime, float rideTime, bool enable)
    {
        // The text shows the remaining time. For example, totalTime 120 and rideTime 45 show as
        // 00h 01m 15s.
        TimeSpan time = TimeSpan.FromSeconds(totalTime-rideTime);
        _bikeRideTimeTxt.text = string.Format("{0:D2}h {1:D2}m {2:D2}s", time.Hours, time.Minutes, time.Seconds);
        // When enable is true the text fades to full opacity over one second, otherwise to half
        // opacity. The final true argument makes the fade ignore Time.timeScale.
        if (enable)
        {
            _bikeRideTimeTxt.CrossFadeAlpha(1f, 1f, true);
        }else {
            _bikeRideTimeTxt.CrossFadeAlpha(.5f, 1f, true);
        }
    }
    /// <summary>
    /// This is the same as setBikeRideTimer but writes to the car text.
    /// </summary>
    public void setCarRideTimer(float totalTime, float rideTime, bool enable)
    {
        TimeSpan time = TimeSpan.FromSeconds(totalTime - rideTime);
        _carRideTimeTxt.text = string.Format("{0:D2}h {1:D2}m {2:D2}s", time.Hours, time.Minutes, time.Seconds);
        if (enable)
        {
            _carRideTimeTxt.CrossFadeAlpha(1f, 1f, true);
        }
        else {
            _carRideTimeTxt.CrossFadeAlpha(.5f, 1f, true);
        }
    }
}
