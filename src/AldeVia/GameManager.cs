/*
 * Runs the mission loop for gameplay. A mission-point call (_LoadCurrentMission or one of the
 * _start methods) picks a Level and shows it in the mission-received popup. AcceptedMission then
 * copies its time and target into this manager's counters, spawns its prefab and hides the mission
 * points. Update runs the countdown or the ride-time timer, and the kill-reporting methods advance
 * the counters. When the target is met or time runs out, CheckStatusOfMission is invoked three
 * seconds later, with the timesUP flag guarding against a second schedule. Civilian kills raise a
 * threat level that calls police once it reaches three.
 */
using Invector;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace AldeVia
{
    /// <summary>
    /// Mission data set in the inspector; Serializable so the Level arrays on GameManager can be
    /// edited there.
    /// </summary>
    [System.Serializable]
    public class Level
    {
        #region Variables
        /// <summary>
        /// Refers back to the same instance; the constructor sets it.
        /// </summary>
        public Level myLevel;
        public string LevelNo;
        public string titleOfLevel = "Level Title...";
        public string objectiveOfLevel = "Level Objective...";
        public LevelType typeOfLevel;
        public float timeToComplete = 120f;
        public int rewardOfLevel = 10;
        public bool activatePolice;
        /// <summary>
        /// Kill count needed for kill-type missions; AcceptedMission copies it into
        /// GameManager.totalTarget.
        /// </summary>
        public int target;
        public GameObject MissionPrefab;
        public bool isEnableMission;
        /// <summary>
        /// Objects switched on by EnableMission; Deactives below are switched off by it.
        /// </summary>
        public GameObject[] Actives;
        public GameObject[] Deactives;

        #endregion
        public Level()
        {
            myLevel = this;
        }

        public GameObject getMissionPrefab()
        {
            return MissionPrefab;
        }

        public int getTotalTarget()
        {
            return target;
        }

        #region public Methods
        /// <summary>
        /// GameManager branches on the mission point's own LevelType; this enum is only checked in
        /// _LoadCurrentMission.
        /// </summary>
        public enum LevelType
        {
            Ultimate_Killing,
            Kill_Gangsters,
            Vehicle_Steeling_Roaming,
            Bike_Steeling_Roaming,
            HitTarget,
        }

        public void setObjective(string obj)
        {
            objectiveOfLevel = obj;
        }

        public string getObjective()
        {
            return objectiveOfLevel;
        }
        public string getTitle()
        {
            return titleOfLevel;
        }

        public int getReward()
        {
            return rewardOfLevel;
        }

        public float getTime()
        {
            return timeToComplete;
        }

        /// <summary>
        /// Does nothing unless isEnableMission is set. Deactivation runs after activation, so an
        /// object listed in both arrays ends inactive.
        /// </summary>
        public void EnableMission()
        {
            if (isEnableMission)
            {
                for (int i = 0; i < Actives.Length; i++)
                {
                    Actives[i].SetActive(true);
                }
                for (int i = 0; i < Deactives.Length; i++)
                {
                    Deactives[i].SetActive(false);
                }
            }
        }

        #endregion
    }
}

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Mission is set by AcceptedMission and Normal by ResetMissionState; in Normal, civilian kills
    /// always raise the police threat.
    /// </summary>
    public enum GameStates
    {
        Normal,
        Mission,
    }

    #region _Variables
    public GameManager.GameStates GameStatus;
    /// <summary>
    /// Filled in Start from the children of MissionInventory and toggled together by MissionPoints.
    /// </summary>
    public List<GameObject> TotalMissions = new List<GameObject>();
    /// <summary>
    /// Set by AcceptedMission and cleared by ResetMissionState; Update picks between the mission
    /// timers and the new-mission call countdown with it.
    /// </summary>
    private bool isOnMission;
    [Space(10)]
    [Header("\tMissions")]
    public AldeVia.Level CurrentMission = new AldeVia.Level();
    /// <summary>
    /// In kill missions this counts down from the mission time. In roaming missions it is never
    /// decremented and instead acts as the ride duration that RideTime must reach.
    /// </summary>
    public float CurrentTime;
    public float RideTime;
    /// <summary>
    /// Seconds left until the caller popup appears while no mission is running; ResetMissionState
    /// sets it to 30, acceptCall adds 240, declineCall adds 120.
    /// </summary>
    public float NewMissionCallTime = 10f;
    public int totalTarget;

    public UIManager uiManager;

    public AldeVia.Level[] AllMissions;
    public Transform MissionInventory;
    public AldeVia.Level[] UltimateKills;

    /// <summary>
    /// Vehicle set by SetPlayerVehicle and used by FirePlayerVehicle.
    /// </summary>
    CarComponents PlayerVehicle;
    private MissionPoint MissionTakenPoint;
    private int selected;
    public AldeVia.Level[] GangsterKills;
    public AldeVia.Level[] Bike_Roaming;
    public AldeVia.Level[] Vehicle_Roaming;

    /// <summary>
    /// Singleton reference, set by the first instance to run Awake.
    /// </summary>
    public static GameManager Instance;
    private int totalCivilianKills;
    /// <summary>
    /// Counts civilian kills that were allowed to raise the police threat; reset to 0 by
    /// ResetMissionState.
    /// </summary>
    private int ThreatLevel;
    private bool isPoliceActivated;
    private int totalTargetKills;
    /// <summary>
    /// True once a completion check has been scheduled or time has run out; it stops Update and the
    /// kill methods from scheduling the check again. AcceptedMission and ResetMissionState clear
    /// it.
    /// </summary>
    private bool timesUP;
    private bool isOnRide_Bike, isOnRide_Car;
    public GameObject ActionBtn;
    public bool missionCall;
    /// <summary>
    /// Reward cash collected during the current mission; AcceptedMission sets it back to 0.
    /// </summary>
    private int totalCash;
    #endregion

    #region Public_Methods

    public AldeVia.Level getCurrentMissionSelected()
    {
        return this.CurrentMission;
    }

    /// <summary>
    /// value switches the shoot button on the HUD, so passing false can keep a vehicle stored while
    /// hiding its fire control.
    /// </summary>
    public void SetPlayerVehicle(CarComponents vehicle, bool value = true)
    {
        this.PlayerVehicle = vehicle;
        this.uiManager.enableShootBtn(value);
    }

    public void FirePlayerVehicle(bool fire)
    {
        if (this.PlayerVehicle != null && this.PlayerVehicle.haveWeapon())
        {
            this.PlayerVehicle.Shoot(fire);
        }
    }

    /// <summary>
    /// Ignored while a mission runs. Takes the mission at the level manager's current unlocked
    /// level index, so that index must fall within AllMissions. Kill and hit-target missions also
    /// get the HUD counter set to 0 of target.
    /// </summary>
    public void _LoadCurrentMission(MissionPoint MP)
    {
        if (!this.isMissionOn())
        {
            this.selected = ah_LevelManager.Instance.GetCurrentUnlockedLevel();
            this.CurrentMission = this.AllMissions[this.selected];
            this.uiManager.MissionReceived.setMission(true);
            this.uiManager.MissionReceived.setMission(this.CurrentMission.getObjective(), this.CurrentMission.getReward(), this.CurrentMission.getTime());
            this.MissionTakenPoint = MP;
            if (this.CurrentMission.typeOfLevel == AldeVia.Level.LevelType.Kill_Gangsters || this.CurrentMission.typeOfLevel == AldeVia.Level.LevelType.HitTarget)
            {
                this.uiManager.UpdateTargetKills(0, this.CurrentMission.getTotalTarget());
            }
        }
    }

    /// <summary>
    /// Random.Range with ints excludes the upper bound, so a pool of 4 yields indices 0 to 3.
    /// </summary>
    public void _startUltimateKills(MissionPoint MP)
    {
        if (!this.isMissionOn())
        {
            this.selected = Random.Range(0, UltimateKills.Length);
            this.CurrentMission = this.UltimateKills[this.selected];
            this.uiManager.MissionReceived.setMission(true);
            this.uiManager.MissionReceived.setMission(this.CurrentMission.getObjective(), this.CurrentMission.getReward(), this.CurrentMission.getTime());
            this.MissionTakenPoint = MP;
        }
    }

    /// <summary>
    /// Unlike the other start methods, this one also passes the target count to the popup and sets
    /// the HUD counter to 0 of target.
    /// </summary>
    public void _startGangsterKills(MissionPoint MP)
    {
        if (!this.isMissionOn())
        {
            this.selected = Random.Range(0, GangsterKills.Length);
            this.CurrentMission = this.GangsterKills[this.selected];
            this.uiManager.MissionReceived.setMission(true);
            this.uiManager.MissionReceived.setMission(this.CurrentMission.getObjective(), this.CurrentMission.getReward(), this.CurrentMission.getTime(), this.CurrentMission.getTotalTarget());
            this.MissionTakenPoint = MP;
            this.uiManager.UpdateTargetKills(0, this.CurrentMission.getTotalTarget());
        }
    }

    /// <summary>
    /// The popup gets the label "Bike Driving"; the vehicle variant below passes "Vehicle Driving".
    /// </summary>
    public void _startBike_Roaming(MissionPoint MP)
    {
        if (!this.isMissionOn())
        {
            this.selected = Random.Range(0, Bike_Roaming.Length);
            this.CurrentMission = this.Bike_Roaming[this.selected];
            this.uiManager.MissionReceived.setMission(true);
            this.uiManager.MissionReceived.setMission(this.CurrentMission.getObjective(), this.CurrentMission.getReward(), this.CurrentMission.getTime(), "Bike Driving");
            this.MissionTakenPoint = MP;
        }
    }

    public void _startVehicle_Roaming(MissionPoint MP)
    {
        if (!this.isMissionOn())
        {
            this.selected = Random.Range(0, Vehicle_Roaming.Length);
            this.CurrentMission = this.Vehicle_Roaming[this.selected];
            this.uiManager.MissionReceived.setMission(true);
            this.uiManager.MissionReceived.setMission(this.CurrentMission.getObjective(), this.CurrentMission.getReward(), this.CurrentMission.getTime(), "Vehicle Driving");
            this.MissionTakenPoint = MP;
        }
    }

    #endregion

    #region private_Methods

    /// <summary>
    /// The first instance becomes the singleton. A later instance does not replace Instance. If the
    /// loaded scene has build index 1, it calls Start directly and persists across scene loads.
    /// Otherwise it destroys itself and returns before the preference default below.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            if (Application.loadedLevel == 1)
            {
                Start();
                DontDestroyOnLoad(gameObject);
            }
            else
            {
                Destroy(gameObject);
                return;
            }
        }
        // Writes a mouse sensitivity of 2 only when no value has been saved yet.
        if (!PlayerPrefs.HasKey("MouseSensitivity"))
        {
            PlayerPrefs.SetFloat("MouseSensitivity", 2f);
        }
    }
    /// <summary>
    /// Replaces any inspector-assigned UIManager with the one found in the scene. It adds every
    /// direct child of MissionInventory to TotalMissions, then shows the saved cash total.
    /// </summary>
    void Start()
    {
        if (AdsManager.Instance != null)
        {
            AdsManager.Instance.SetEvent("Gameplay");
        }

        uiManager = FindObjectOfType<UIManager>();
        for (var i = 0; i < MissionInventory.childCount; i++)
        {
            TotalMissions.Add(MissionInventory.GetChild(i).gameObject);
        }
        uiManager.UpdateCollectedCash(PlayerPrefs.GetInt("TotalCash"));
    }
    public bool isMissionOn()
    {
        return isOnMission;
    }

    /// <summary>
    /// Shows the death panel with a recovery fee of 500; without a UIManager it does nothing.
    /// </summary>
    public void PlayerDead()
    {
        if (this.uiManager)
        {
            this.uiManager.playerDeadUI.gameObject.SetActive(true);
            this.uiManager.playerDeadUI.setDetails("You may recover from here by paying recovery fee", 500);
        }

    }
    /// <summary>
    /// Shows the busted panel with a fine of 650.
    /// </summary>
    public void PlayerBusted()
    {
        this.uiManager.Busted.gameObject.SetActive(true);
        this.uiManager.Busted.setDetails("You are captured by the police, you may free yourself by paying the following fine", 650);
    }

    public void RecoverPlayer()
    {
        vGameController.instance.RecoverPlayer(ah_LevelManager.Instance.PlayerPreb);
    }

    /// <summary>
    /// The kill count and the saved lifetime counter always grow. The threat rises only when the
    /// mission allows police or no mission is active. From threat 3 onward every further kill calls
    /// police again, with level threat % 3: 3 gives 0, 4 gives 1, 5 gives 2, 6 gives 0. Police are
    /// only called when a UIManager is present.
    /// </summary>
    public void UpdateCivilianKills()
    {
        print("police thread" + totalCivilianKills);
        totalCivilianKills++;
        if (this.uiManager)
        {
            this.uiManager.UpdateCivilianKills(totalCivilianKills);
        }
        print("currentMission" + CurrentMission.activatePolice);
        print("GameStatus" + GameStatus);
        if (CurrentMission.activatePolice || GameStatus == GameStates.Normal)
        {
            this.ThreatLevel++;

            if (this.uiManager)
            {
                this.uiManager.UpdatePoliceThreat(ThreatLevel, 3);

                if (ThreatLevel >= 3)
                {
                    int policeLvl = this.ThreatLevel % 3;
                    FindObjectOfType<CreateAI>().ActivatePoliceVehicle(policeLvl);
                    setPoliceStatus(true);
                }
            }
        }
        // Lifetime civilian-kill total kept in PlayerPrefs across sessions.
        PlayerPrefs.SetInt("Kills_Civilians", PlayerPrefs.GetInt("Kills_Civilians") + 1);
    }

    /// <summary>
    /// The equality test means only the kill that exactly reaches the target schedules the check.
    /// For example, with a target of 5 the fifth kill schedules it.
    /// </summary>
    public void UpdateGangsterKills()
    {
        this.totalTargetKills++;
        if (this.uiManager)
        {
            this.uiManager.UpdateTargetKills(this.totalTargetKills, this.totalTarget);
        }

        // The completion check runs three seconds later, scheduled once when the target is reached
        // unless the timer already ran out; timesUP then keeps the timer from scheduling it again.
        if (this.totalTargetKills == this.totalTarget && !this.timesUP)
        {
            Invoke("CheckStatusOfMission", 3);
            this.timesUP = true;
        }
        // Lifetime gangster-kill total kept in PlayerPrefs.
        PlayerPrefs.SetInt("Kills_Gangster", PlayerPrefs.GetInt("Kills_Gangster") + 1);
    }

    /// <summary>
    /// Same counting and scheduling as UpdateGangsterKills, without the saved lifetime counter.
    /// </summary>
    public void UpdateTargetKills()
    {
        totalTargetKills++;
        if (this.uiManager)
        {
            this.uiManager.UpdateTargetKills(this.totalTargetKills, this.totalTarget);
        }

        if (this.totalTargetKills == this.totalTarget && !this.timesUP)
        {
            Invoke("CheckStatusOfMission", 3);
            this.timesUP = true;
        }
    }

    /// <summary>
    /// "Car" or "Bike" sets that flag to ride and clears the other one. Any other type clears both.
    /// The comparison is case-sensitive.
    /// </summary>
    public void setOnRiding(bool ride, string type)
    {
        if (type.Equals("Car"))
        {
            isOnRide_Car = ride;
            isOnRide_Bike = false;
        }
        else if (type.Equals("Bike"))
        {
            isOnRide_Bike = ride;
            isOnRide_Car = false;
        }
        else
        {
            isOnRide_Bike = isOnRide_Car = false;
        }
    }

    public MissionPoint getMissionTakenPoint()
    {
        return MissionTakenPoint;
    }

    public void ShowActionBtn(bool active)
    {
        ActionBtn.SetActive(active);
    }
    /// <summary>
    /// Branches on the mission point's type. In roaming missions RideTime grows only while the
    /// player rides the matching vehicle. For example, with 120 s the player needs 120 s of riding
    /// in total, and leaving the vehicle pauses progress. Kill missions count down instead.
    /// HitTarget points match neither branch, so they have no timer and finish only through the
    /// kill methods.
    /// </summary>
    void Update()
    {
        if (isOnMission && !timesUP)
        {
            if (MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Bike_Steeling_Roaming || MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Vehicle_Steeling_Roaming)
            {
                if (MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Bike_Steeling_Roaming)
                {
                    if (isOnRide_Bike)
                    {
                        this.RideTime += Time.deltaTime;
                    }
                }
                else if (MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Vehicle_Steeling_Roaming)
                {
                    if (isOnRide_Car)
                    {
                        this.RideTime += Time.deltaTime;
                    }
                }

                if (this.uiManager)
                {
                    if (MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Bike_Steeling_Roaming)
                    {
                        this.uiManager.setBikeRideTimer(this.CurrentTime, this.RideTime, isOnRide_Bike);
                    }
                    else if (MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Vehicle_Steeling_Roaming)
                    {
                        this.uiManager.setCarRideTimer(this.CurrentTime, this.RideTime, isOnRide_Car);
                    }
                }
                // The check is scheduled only when a UIManager exists, but timesUP is set either
                // way, so the timer stops regardless.
                if (this.RideTime >= this.CurrentTime)
                {
                    if (this.uiManager)
                    {
                        Invoke("CheckStatusOfMission", 3);
                    }
                    timesUP = true;
                }
            }
            else if (MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Ultimate_Killing || MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Kill_Gangsters)
            {
                this.CurrentTime -= Time.deltaTime;
                // Clamps to 0 so the HUD never shows a negative time.
                if (this.CurrentTime < 0)
                {
                    this.CurrentTime = 0;
                    if (this.uiManager)
                    {
                        Invoke("CheckStatusOfMission", 3);
                    }
                    timesUP = true;
                }
                if (this.uiManager)
                {
                    this.uiManager.setTimer(this.CurrentTime);
                }
            }

        }
        else
        {
            // Counts down to one caller popup; missionCall then stays true until acceptCall,
            // declineCall or a reset restarts the countdown.
            if (!missionCall)
            {
                NewMissionCallTime -= Time.deltaTime;
                if (NewMissionCallTime <= 0f)
                {
                    missionCall = true;
                    ShowNewMissionCall();
                }
            }
        }
    }

    public void MissionPoints(bool isEnabled)
    {
        if (TotalMissions.Count > 0)
        {
            for (int i = 0; i < TotalMissions.Count; i++)
            {
                TotalMissions[i].SetActive(isEnabled);
            }
        }
    }

    public void ShowNewMissionCall()
    {
        uiManager.ShowCaller(true);
    }

    /// <summary>
    /// Adds to the remaining time, which is at or below 0 here, so the next call comes about 240 s
    /// later.
    /// </summary>
    public void acceptCall()
    {
        NewMissionCallTime += 240;
        missionCall = false;
    }

    public void declineCall()
    {
        NewMissionCallTime += 120f;
        missionCall = false;
    }

    /// <summary>
    /// Restarts the countdown at 10 s and hides the caller.
    /// </summary>
    public void resetShowNewMissionCall()
    {
        NewMissionCallTime = 10;
        missionCall = false;
        uiManager.ShowCaller(false);
    }
    /// <summary>
    /// Brings everything back to the free-roam state. It turns police off, which despawns them, and
    /// shows the mission points again. The next call is scheduled in 30 s. If the mission had a
    /// prefab, it destroys the first child of this object's first child, where AcceptedMission
    /// parented the spawned copy.
    /// </summary>
    public void ResetMissionState()
    {
        this.isOnMission = false;
        if (this.GameStatus != GameManager.GameStates.Normal)
        {
            this.GameStatus = GameManager.GameStates.Normal;
        }
        this.ThreatLevel = this.totalTargetKills = this.totalCivilianKills = 0;
        this.CurrentTime = this.RideTime = 0f;
        isOnRide_Bike = isOnRide_Car = false;
        setPoliceStatus(false);
        MissionPoints(true);
        timesUP = false;
        uiManager.ResetUI();
        NewMissionCallTime = 30f;
        missionCall = false;
        if (this.CurrentMission.getMissionPrefab() != null)
        {
            if (this.transform.GetChild(0) && this.transform.GetChild(0).GetChild(0))
                Destroy(this.transform.GetChild(0).GetChild(0).gameObject);
        }
    }

    /// <summary>
    /// Must follow one of the load or start calls, because those set CurrentMission and
    /// MissionTakenPoint, and Update reads MissionTakenPoint as soon as isOnMission is true.
    /// </summary>
    public void AcceptedMission()
    {
        this.CurrentTime = this.CurrentMission.getTime();
        this.totalCash = 0;
        this.totalTarget = this.CurrentMission.getTotalTarget();
        this.totalTargetKills = 0;
        this.totalCivilianKills = 0;
        this.isOnMission = true;
        this.timesUP = false;

        if (this.GameStatus != GameManager.GameStates.Mission)
        {
            this.GameStatus = GameManager.GameStates.Mission;
        }

        if (this.CurrentMission.getMissionPrefab() != null)
        {
            GameObject G = Instantiate(this.CurrentMission.getMissionPrefab());

            if (this.transform.GetChild(0))
            {
                // Passing false keeps the prefab's local position, rotation and scale relative to
                // the holder child.
                G.transform.SetParent(this.transform.GetChild(0), false);
            }
            else
            {
                Debug.LogError("Please confirm of an empty object under this gameObject");
            }
        }
        CurrentMission.EnableMission();
        MissionPoints(false);
        uiManager.UpdateHUDUI(getMissionTakenPoint());
        uiManager.ShowCaller(false);
    }

    /// <summary>
    /// Adds to both the per-mission tally and the saved TotalCash, then shows the new saved total.
    /// </summary>
    public void AcceptReward(int cash)
    {
        this.totalCash += cash;
        PlayerPrefs.SetInt("TotalCash", (PlayerPrefs.GetInt("TotalCash") + cash));
        uiManager.UpdateCollectedCash(PlayerPrefs.GetInt("TotalCash"));
    }

    public void setMissionStatus(bool canShow)
    {
        uiManager.MissionReceived.setMission(canShow);
    }

    /// <summary>
    /// Turning police off also despawns police units and shows 0 of 3. Turning them on shows the
    /// current threat out of 3.
    /// </summary>
    public void setPoliceStatus(bool isPoliceActive)
    {
        this.isPoliceActivated = isPoliceActive;
        if (!isPoliceActivated)
        {
            FindObjectOfType<CreateAI>().DeactivatePolice();
            this.uiManager.UpdatePoliceThreat(0, 3);
        }
        else
        {
            this.uiManager.UpdatePoliceThreat(ThreatLevel, 3);
        }
    }

    public bool getPoliceStatus()
    {
        return isPoliceActivated;
    }

    /// <summary>
    /// Invoked three seconds after a successful result; it does nothing when no AdsManager exists.
    /// </summary>
    void LoadMissionCompleteAd()
    {
        if (AdsManager.Instance != null)
        {
            AdsManager.Instance.OnGameComplete();
            AdsManager.Instance.SetEvent("LevelComplete");
            AdsManager.Instance.ShowRemoveAdsPopUp();
        }
    }

    void LoadMissionFailedAd()
    {
        if (AdsManager.Instance != null)
        {
            AdsManager.Instance.OnGameFail();
        }
    }
    #endregion
    /// <summary>
    /// Success means finishing without active police; for gangster and hit-target missions the
    /// target count must also be met. Only failures reset the mission state here; after success that is left to the
    /// completed screen.
    /// </summary>
    private void CheckStatusOfMission()
    {
        // Disables all missions through the level manager before the result panel is chosen from
        // the mission point's type.
        ah_LevelManager.Instance.DisableAllMissions();
        #region Checking_Status_Of_Enum_For_Mission_UI_Updates
        // Roaming missions succeed whenever police are not active. A failure shows a random amount
        // from 20 to 99 and resets the state at once.
        if (MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Bike_Steeling_Roaming)
        {
            if (!getPoliceStatus())
            {
                this.uiManager.MissionCompleted.gameObject.SetActive(true);
                this.uiManager.MissionCompleted.setDetails(
                    this.CurrentMission.getObjective(),
                    "You have successfully completed the mission!",
                    this.CurrentMission.getReward()
                    );//success msg
                // Success advances the unlocked level and schedules the completion ad three
                // seconds later.
                ah_LevelManager.Instance.SetNextLevel();
                Invoke("LoadMissionCompleteAd", 3);
            }
            else
            {
                this.uiManager.MissionFailed.gameObject.SetActive(true);
                this.uiManager.MissionFailed.setDetails(
                    this.CurrentMission.getObjective(),
                    "You have failed the mission!",
                    Random.Range(20, 100)
                    );//failed msg
                ResetMissionState();
                Invoke("LoadMissionFailedAd", 3);
            }
        }
        else if (MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Vehicle_Steeling_Roaming)
        {
            if (!getPoliceStatus())
            {
                this.uiManager.MissionCompleted.gameObject.SetActive(true);
                this.uiManager.MissionCompleted.setDetails(
                    this.CurrentMission.getObjective(),
                    "You have successfully completed the mission!",
                    this.CurrentMission.getReward()
                    );//success msg
                ah_LevelManager.Instance.SetNextLevel();
                Invoke("LoadMissionCompleteAd", 3);
            }
            else
            {
                this.uiManager.MissionFailed.gameObject.SetActive(true);
                this.uiManager.MissionFailed.setDetails(
                    this.CurrentMission.getObjective(),
                    "You have failed the mission!",
                    Random.Range(20, 100)
                    );//failed msg
                ResetMissionState();
                Invoke("LoadMissionFailedAd", 3);
            }
        }
        else if (MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Ultimate_Killing)
        {
            // Same rule as roaming with the branches swapped. Success also shows the remove-ads
            // popup directly, in addition to the one inside LoadMissionCompleteAd.
            if (getPoliceStatus())
            {
                this.uiManager.MissionFailed.gameObject.SetActive(true);
                this.uiManager.MissionFailed.setDetails(
                    this.CurrentMission.getObjective(),
                    "You have failed the mission!",
                    Random.Range(20, 100)
                    );//failed msg
                ResetMissionState();
                Invoke("LoadMissionFailedAd", 3);
            }
            else
            {
                this.uiManager.MissionCompleted.gameObject.SetActive(true);
                this.uiManager.MissionCompleted.setDetails(
                    this.CurrentMission.getObjective(),
                    "You have successfully completed the mission!",
                    this.CurrentMission.getReward()
                    );//success msg
                ah_LevelManager.Instance.SetNextLevel();
                Invoke("LoadMissionCompleteAd", 3);
                if (AdsManager.Instance != null)
                {
                    AdsManager.Instance.ShowRemoveAdsPopUp();
                }
            }
        }
        else if (MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Kill_Gangsters || MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.HitTarget)
        {
            // Uses >=, so going past the target still counts. A timer running out before the
            // target is reached falls to the failure branch.
            if (totalTargetKills >= this.totalTarget && !getPoliceStatus())
            {
                this.uiManager.MissionCompleted.gameObject.SetActive(true);
                this.uiManager.MissionCompleted.setDetails(
                    this.CurrentMission.getObjective(),
                    "You have successfully completed the mission!",
                    this.CurrentMission.getReward()
                    );//success msg
                ah_LevelManager.Instance.SetNextLevel();
                Invoke("LoadMissionCompleteAd", 3);
                if (AdsManager.Instance != null)
                {
                    AdsManager.Instance.ShowRemoveAdsPopUp();
                }
            }
            else
            {
                this.uiManager.MissionFailed.gameObject.SetActive(true);
                this.uiManager.MissionFailed.setDetails(
                    this.CurrentMission.getObjective(),
                    "You have failed the mission!",
                    Random.Range(20, 100)
                    );//failed msg
                ResetMissionState();
                Invoke("LoadMissionFailedAd", 3);
            }
        }
        #endregion
    }
}
