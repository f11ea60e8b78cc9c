/*
 * Drives the game's menu scene (index 0) and gameplay scene (index 1) through text commands, then
 * checks saved prefs, label texts, which named objects are active and what was printed. A test
 * first sets the prefs it needs, then calls Host.Start with a scene index, then sends commands
 * through Do, such as click, call, wait, slide, key and show, and then asserts. SceneTest's
 * constructor runs before every test, so prefs start empty and output holds only that test's
 * printing. Objects are found by name, so only objects that are active and not destroyed, and that
 * belong to no prefab, can be found.
 */
using System;
using System.IO;
using System.Linq;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

// The engine stand-in's state is global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Prefs in memory and cleared, printed lines kept; the example's commands and objects by name.</summary>
public abstract class SceneTest
{
    /// <summary>
    /// Collects everything written through Console, which the stub's Debug.Log and print use.
    /// Assertions search it as one string, so they match text printed by any earlier step of the
    /// same test.
    /// </summary>
    protected readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        // A null path clears every pref and writes no file, so an unset key reads as 0 or an empty
        // string.
        PlayerPrefs.UseFile(null);
        // Console output is shared by the whole process, and each test instance points it at its
        // own writer.
        Console.SetOut(output);
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Host.Execute(command);
    }

    /// <summary>
    /// Find gives null for an object that is missing, inactive in its hierarchy or destroyed, so
    /// false does not tell these cases apart.
    /// </summary>
    protected static bool Active(string name) { return GameObject.Find(name) != null; }
    /// <summary>
    /// Throws when no active object has that name or when the object has no Text, and the test
    /// fails at that point.
    /// </summary>
    protected static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }
    /// <summary>
    /// Gives null for a missing component but throws when the object is not found.
    /// </summary>
    protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    /// <summary>Starts GamePlay at that level and takes its story mission at its mission point.</summary>
    protected static void TakeMission(int level)
    {
        // Stored before Host.Start so the scene finds it when it starts. For example,
        // TakeMission(3) stores 3 and then triggers MissionPoint3.
        PlayerPrefs.SetInt("TotalUnlocked", level);
        Host.Start(1);
        // Player0 enters the point, the message box is dismissed and the offer is accepted. The
        // story test runs the same steps with DeclineBtn.
        Do("call LevelManager LoadCurrentLevel", "call MissionPoint" + level + " OnTriggerEnter Player0", "click MessageBoxBtn", "click AcceptBtn");
    }
}

/// <summary>One test a job, through the example's scenes and commands.</summary>
public class JobTests : SceneTest
{

    [Fact]
    public void MainMenuFollowsSavedSoundAndShowsCash()
    {
        // With Sound saved as 0 the music toggle starts off, and one click turns it on and stores
        // 1.
        PlayerPrefs.SetInt("Sound", 0);
        PlayerPrefs.SetInt("TotalCash", 250);
        Host.Start(0);
        Assert.False(Get<Toggle>("MusicToggle").isOn);
        Do("click MusicToggle");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal("$ 250", Text("PlayerCashTxt"));
        Assert.Equal("true", PlayerPrefs.GetString("FirstSessionCompleted"));
        Assert.Contains("remove ads popup", output.ToString());
        Assert.Contains("banner", output.ToString());
        Assert.Contains("event MainMenu", output.ToString());
        // The static ads instance is cleared, then MainMenu's Start runs again. The last assert
        // reads the whole output, so no step may print "Cannot do".
        AdsManager.Instance = null;
        Do("call MainMenu Start");
        Assert.DoesNotContain("Cannot do", output.ToString());
    }

    [Fact]
    public void PlayOpensGamePlayThroughTheLoadingPanel()
    {
        Host.Start(0);
        Do("click GamePlayBtn");
        // The click goes through the ads loading step and ends with index 1 loaded, the gameplay
        // objects present and the menu gone.
        Assert.Contains("AdsManager: loading", output.ToString());
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Active("GameManager"));
        Assert.False(Active("MainMenu"));
    }

    [Fact]
    public void WatchingTheVideoRewardsCash()
    {
        PlayerPrefs.SetInt("TotalCash", 100);
        Host.Start(0);
        // A skipped video pays nothing, so cash stays 100. A finished one adds 500, so both the
        // pref and the label show 600.
        AdsManager.Instance.videoResult = RewardVideoResults.Skipped;
        Do("click WatchVideoBtn");
        Assert.Equal(100, PlayerPrefs.GetInt("TotalCash"));
        AdsManager.Instance.videoResult = RewardVideoResults.Finished;
        Do("click WatchVideoBtn");
        Assert.Equal("Congrats!", Text("AlertTitleTxt"));
        Assert.Contains("500", Text("AlertDescriptionTxt"));
        Assert.Equal(600, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal("$ 600", Text("PlayerCashTxt"));
    }

    [Fact]
    public void ShareOpensAShareLinkOfTheStorePage()
    {
        Host.Start(0);
        Do("click SocializeBtn");
        // The expected link is the store page for Application.identifier, escaped with
        // Uri.EscapeDataString and added to the share address.
        Assert.Contains("OpenURL https://www.facebook.com/sharer/sharer.php?u=" + Uri.EscapeDataString("https://play.google.com/store/apps/details?id=" + Application.identifier), output.ToString());
    }

    [Fact]
    public void ExitPopupRateUsAndMoreGames()
    {
        Host.Start(0);
        Do("click ExitBtn");
        Assert.True(Active("Exitpopup"));
        Do("click ExitNoBtn");
        Assert.False(Active("Exitpopup"));
        Do("click RateUsBtn", "click MoreGamesBtn");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=" + Application.identifier, output.ToString());
        Assert.True(Active("MoreGamesPanel"));
        Do("click ExitBtn", "click ExitYesBtn");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void RemoveAdsStaysUnsetUnlessPaid()
    {
        Host.Start(0);
        // Without a paid answer, RemoveAds stays unset and reads as an empty string. With
        // answerPaid set, it becomes "true".
        Do("click RemoveAdsBtn");
        Assert.Equal("", PlayerPrefs.GetString("RemoveAds"));
        AdsManager.Instance.answerPaid = true;
        Do("click RemoveAdsBtn");
        Assert.Equal("true", PlayerPrefs.GetString("RemoveAds"));
    }

    [Fact]
    public void GamePlayStartsTheSelectedPlayerAtTheLevelsPosition()
    {
        // This Selected status starts Player1 alone. With TotalUnlocked 2 it stands at x 200, no
        // mission point 0 to 3 is active yet, and the missing MouseSensitivity pref gets stored as
        // 2.
        PlayerPrefs.SetString("Leo davinchi_Status", "Selected");
        PlayerPrefs.SetInt("TotalUnlocked", 2);
        PlayerPrefs.SetInt("TotalCash", 70);
        Host.Start(1);
        Assert.True(Active("Player1"));
        Assert.False(Active("Player0") || Active("Player2"));
        Assert.Equal(200f, GameObject.Find("Player1").transform.position.x);
        Assert.DoesNotContain(Enumerable.Range(0, 4), i => Active("MissionPoint" + i));
        Assert.Equal("$ 70", Text("CashTxt"));
        Assert.Equal(2f, PlayerPrefs.GetFloat("MouseSensitivity"));
    }

    [Fact]
    public void MissionCallIsAnsweredAcceptedAndDeclined()
    {
        Host.Start(1);
        // The call panel is not shown at 9.9 s, and its answer button is clicked at 10.1 s.
        Do("wait 9.9");
        Assert.False(Active("CallerPanel"));
        Do("wait 0.2", "click AnswerBtn", "wait 2");
        Assert.Contains(Text("CallerMsgTxt"), Get<MissionCaller>("MissionCaller").callerMessages);
        Assert.Contains(Text("PlayerMsgTxt"), Get<MissionCaller>("MissionCaller").playerMessages);
        Do("click CallYesBtn");
        Assert.False(Active("CallerPanel"));
        Assert.True(Active("MissionPoint0"));
        // Accepting shows mission point 0 and sets the next call just under 240.
        // resetShowNewMissionCall brings it to 10, compared to one decimal place, without showing
        // the panel. Declining a later call sets it just under 120.
        Assert.InRange(GameManager.Instance.NewMissionCallTime, 239f, 240f);
        Do("call GameManager resetShowNewMissionCall");
        Assert.Equal(10f, GameManager.Instance.NewMissionCallTime, 1);
        Assert.False(Active("CallerPanel"));
        Do("wait 10.1", "click AnswerBtn", "click CallNoBtn");
        Assert.InRange(GameManager.Instance.NewMissionCallTime, 119f, 120f);
        Assert.False(Active("CallerPanel"));
    }

    [Fact]
    public void StoryMissionIsOfferedDeclinedLeftAndAccepted()
    {
        Host.Start(1);
        Do("call LevelManager LoadCurrentLevel", "call MissionPoint0 OnTriggerEnter Player0", "click MessageBoxBtn");
        // Mission 0's time is written "00: 01: 00" on the offer but "00h 00m 59s" on the running
        // timer.
        Assert.Equal("Kill the 3 gangsters of the docks", Text("ObjectiveTxt"));
        Assert.Equal("500 $", Text("RewardTxt"));
        Assert.Equal("00: 01: 00", Text("TimeTxt"));
        Do("click DeclineBtn");
        Assert.False(Active("MissionCall"));
        // A traffic car leaving the point keeps it. After the decline, Player0 entering and then
        // leaving hides both the offer and the point.
        Do("call MissionPoint0 OnTriggerExit TrafficCar");
        Assert.True(Active("MissionPoint0"));
        Do("call MissionPoint0 OnTriggerEnter Player0", "call MissionPoint0 OnTriggerExit Player0");
        Assert.False(Active("MissionCall") || Active("MissionPoint0"));
        TakeMission(0);
        Assert.True(GameManager.Instance.isMissionOn());
        Assert.True(Active("GangsterKillsUI"));
        Assert.Equal("00h 00m 59s", Text("TimerTxt"));
        // The hideout is the first child of the GameManager's first child, named with the
        // "(Clone)" suffix that the stub's Instantiate adds.
        Assert.Equal("GangsterHideout(Clone)", GameManager.Instance.transform.GetChild(0).GetChild(0).name);
        Assert.True(Active("DockGuards"));
        Assert.False(Active("DockTraffic") || Active("MissionPoint1"));
    }

    [Fact]
    public void RandomMissionsOfferAnEntryOfTheirList()
    {
        Host.Start(1);
        var manager = GameManager.Instance;
        Do("call LevelManager LoadCurrentLevel", "call GameManager _startBike_Roaming MissionPoint0", "click MessageBoxBtn");
        // Bike and vehicle objectives carry a prefix and the kill lists carry none. A gangster
        // mission resets the count label to "0/" plus the offered entry's target.
        Assert.Contains(Text("ObjectiveTxt"), manager.Bike_Roaming.Select(m => "Bike Driving: " + m.objectiveOfLevel));
        Do("call GameManager _startVehicle_Roaming MissionPoint0");
        Assert.Contains(Text("ObjectiveTxt"), manager.Vehicle_Roaming.Select(m => "Vehicle Driving: " + m.objectiveOfLevel));
        Do("call GameManager _startUltimateKills MissionPoint0");
        Assert.Contains(Text("ObjectiveTxt"), manager.UltimateKills.Select(m => m.objectiveOfLevel));
        Do("call GameManager _startGangsterKills MissionPoint0");
        var offered = manager.GangsterKills.Single(m => m.objectiveOfLevel == Text("ObjectiveTxt"));
        Assert.Equal("0/" + offered.target, GameManager.Instance.uiManager.GangsterKillCountTxt.text);
    }

    [Fact]
    public void KillMissionsCompleteOnReachingTheirTarget()
    {
        TakeMission(0);
        // Mission 0 needs 3 kills: two give "2/3", and the third plus 3.1 s shows
        // MissionCompleted. Mission 2 completes after two target kills.
        Do("call GameManager UpdateGangsterKills", "call GameManager UpdateGangsterKills");
        Assert.Equal("2/3", Text("GangsterKillCountTxt"));
        Do("call GameManager UpdateGangsterKills", "wait 3.1");
        Assert.True(Active("MissionCompleted"));
        TakeMission(2);
        Do("call GameManager UpdateTargetKills", "call GameManager UpdateTargetKills", "wait 3.1");
        Assert.True(Active("MissionCompleted"));
    }

    [Fact]
    public void RidingMissionCountsRideTimeAndCompletes()
    {
        TakeMission(3);
        Assert.True(Active("BikeRidingUI"));
        Assert.Equal("00h 00m 20s", Text("BikeRideTimeTxt"));
        // Five seconds of riding takes the 20 s label to 14 s, and 18.5 s more completes the
        // mission. TotalUnlocked still reads 3, the value TakeMission(3) stored.
        Do("call GameManager setOnRiding true Bike", "wait 5");
        Assert.Equal("00h 00m 14s", Text("BikeRideTimeTxt"));
        Assert.Equal(1f, Get<Text>("BikeRideTimeTxt").alpha);
        Do("wait 18.5");
        Assert.True(Active("MissionCompleted"));
        Assert.Equal(3, PlayerPrefs.GetInt("TotalUnlocked"));
    }

    [Fact]
    public void ResultScreensClaimTheirReward()
    {
        PlayerPrefs.SetInt("TotalCash", 1000);
        TakeMission(0);
        Do("call GameManager UpdateGangsterKills", "call GameManager UpdateGangsterKills", "call GameManager UpdateGangsterKills", "wait 3.1");
        // The result screen is up, but its button appears only one second later. Claiming adds the
        // reward, 1000 + 500 = 1500, raises TotalUnlocked from 0 to 1, ends the mission and
        // empties the GameManager's first child.
        Assert.False(Active("CompletedBtn"));
        Do("wait 1");
        Assert.Equal("You have successfully completed the mission!", Text("CompletedDescTxt"));
        Do("click CompletedBtn");
        Assert.Equal(1500, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal("$ 1500", Text("CashTxt"));
        Assert.Equal(1, PlayerPrefs.GetInt("TotalUnlocked"));
        Assert.False(GameManager.Instance.isMissionOn());
        Assert.Equal(0, GameManager.Instance.transform.GetChild(0).childCount);
        Assert.False(Active("MissionCompleted"));

        TakeMission(0);
        // With only two of three kills, 63.1 s lets the minute run out and TotalUnlocked stays 0.
        // After 0.9 s more, a bonus from 20 to 99 is shown and then paid on top of 1500.
        Do("call GameManager UpdateGangsterKills", "call GameManager UpdateGangsterKills", "wait 63.1");
        Assert.True(Active("MissionFailed"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalUnlocked"));
        Do("wait 0.9");
        int bonus = int.Parse(Text("FailedRewardTxt"));
        Assert.InRange(bonus, 20, 99);
        Do("click FailedBtn");
        Assert.Equal(1500 + bonus, PlayerPrefs.GetInt("TotalCash"));
    }

    [Fact]
    public void CivilianKillsCallThePoliceAndTheFineSendsThemAway()
    {
        Host.Start(1);
        // One kill shows the count and the fine panel without police. The third kill brings
        // PoliceCar0 and sets the police status, and paying clears both.
        Do("call GameManager UpdateCivilianKills");
        Assert.Equal("1", Text("CiviliansKillCountTxt"));
        Assert.True(Active("PoliceFine"));
        Assert.False(GameManager.Instance.getPoliceStatus());
        Do("call GameManager UpdateCivilianKills", "call GameManager UpdateCivilianKills");
        Assert.True(Active("PoliceCar0"));
        Assert.True(GameManager.Instance.getPoliceStatus());
        Do("click PayFineBtn");
        Assert.False(GameManager.Instance.getPoliceStatus());
        Assert.False(Active("PoliceFine") || Active("PoliceCar0"));
    }

    [Fact]
    public void DeathOffersTheVideoThenTheFine()
    {
        PlayerPrefs.SetInt("TotalCash", 800);
        Host.Start(1);
        // A traffic car falling on the floor changes nothing, while Player0 dies with a fine of
        // 500.
        Do("call Floor OnTriggerEnter TrafficCar");
        Assert.False(Active("PlayerDead"));
        Do("call Floor OnTriggerEnter Player0");
        Assert.Equal("500", Text("DeadFineTxt"));
        AdsManager.Instance.videoResult = RewardVideoResults.Skipped;
        // A skipped video leaves the player dead. A finished one revives the player through the
        // stub's RecoverPlayer, which prints "Player0 recovered".
        Do("click DeadVideoBtn");
        Assert.True(Active("PlayerDead"));
        AdsManager.Instance.videoResult = RewardVideoResults.Finished;
        Do("click DeadVideoBtn");
        Assert.False(Active("PlayerDead"));
        Assert.Contains("Player0 recovered", output.ToString());
        // Five seconds after the PlayerCar death the video offer is gone and the timer reads zero.
        // Paying takes 500: 800 - 500 = 300.
        Do("call Floor OnTriggerEnter PlayerCar", "wait 5");
        Assert.False(Active("WatchVideoPanel"));
        Assert.Equal("00h 00m 00s", Text("DeadTimeTxt"));
        Do("click DeadPayBtn");
        Assert.Equal(300, PlayerPrefs.GetInt("TotalCash"));
        Assert.False(Active("PlayerDead"));
        Do("call Floor OnTriggerEnter Player0", "wait 5.1");
        Assert.False(Active("WatchVideoPanel"));
    }

    [Fact]
    public void BustedPlayerPaysTheFine()
    {
        PlayerPrefs.SetInt("TotalCash", 1000);
        Host.Start(1);
        Do("call GameManager setPoliceStatus true", "call GameManager PlayerBusted");
        Assert.Contains("captured by the police", Text("BustedDescTxt"));
        // The fine of 650 is paid from 1000, which leaves 350.
        Assert.Equal("650", Text("BustedFineTxt"));
        Do("click BustedPayBtn");
        Assert.Equal(350, PlayerPrefs.GetInt("TotalCash"));
        Assert.False(GameManager.Instance.getPoliceStatus());
        Assert.False(Active("Busted"));
    }

    [Fact]
    public void PauseLeavesTheMissionSavesSensitivityAndGoesHome()
    {
        Host.Start(1);
        Do("click PauseBtn");
        // Outside a mission, pause stops time and offers Home. Sliding to 7.5 and resuming stores
        // 7.5 in the pref and in the touch pad stub.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Home", Text("PauseYesTxt"));
        Assert.Equal("5.0", Text("SensTxt"));
        Do("slide SensSlider 7.5", "click PauseNoBtn");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(7.5f, PlayerPrefs.GetFloat("MouseSensitivity"));
        Assert.Equal(7.5f, Get<TouchPad>("TouchPad").sensitivity);

        TakeMission(0);
        Do("click PauseBtn");
        Assert.Equal("Leave", Text("PauseYesTxt"));
        Assert.Equal("Continue", Text("PauseNoTxt"));
        // In a mission, the first Yes only leaves it and relabels No as Resume. The second Yes
        // goes home to scene 0.
        Do("click PauseYesBtn");
        Assert.False(GameManager.Instance.isMissionOn());
        Assert.Equal("Resume", Text("PauseNoTxt"));
        Do("click PauseYesBtn");
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Active("MainMenu"));
    }

    [Fact]
    public void VehicleWeaponFiresOnlyWithAWeapon()
    {
        Host.Start(1);
        // PlayerCar shows ShootBtn and shoots. After switching to TrafficCar, the same command
        // makes neither car shoot.
        Do("call GameManager SetPlayerVehicle PlayerCar");
        Assert.True(Active("ShootBtn"));
        Do("call HUDCanvas Shooting true");
        Assert.True(Get<CarComponents>("PlayerCar").isShooting);
        Do("call HUDCanvas Shooting false", "call GameManager SetPlayerVehicle TrafficCar", "call HUDCanvas Shooting true");
        Assert.False(Get<CarComponents>("PlayerCar").isShooting || Get<CarComponents>("TrafficCar").isShooting);
    }

    [Fact]
    public void MeleeWeaponsAndAttackIds()
    {
        Host.Start(1);
        var player = GameObject.Find("Player0");
        var weapons = player.GetComponent<ah_UserDataController>().Weapons;
        // MeleeWeaponFight 1 shows weapons[1] alone and the knife pickup switches to weapons[0].
        // Fight id 4 hides it and sets attack id 4, and after key L the same call sets 0.
        Do("call Player0 MeleeWeaponFight 1");
        Assert.True(weapons[1].activeSelf && !weapons[0].activeSelf);
        Do("call Player0 ItemPickedUp Knife");
        Assert.True(weapons[0].activeSelf && !weapons[1].activeSelf);
        Do("call Player0 SetThisFightID 4");
        Assert.False(weapons[0].activeSelf);
        Assert.Equal(4, player.GetComponent<vMeleeManager>().ah_AttackID);
        Do("key L", "call Player0 SetThisFightID 4");
        Assert.Equal(0, player.GetComponent<vMeleeManager>().ah_AttackID);
        Do("call Player0 UnArmedMeleeFight");
        // The stub's ReInit prints the player's active children, and Contains needs Knife only as
        // the first of them.
        Assert.Contains("Player0 melee weapons: Knife", output.ToString());
    }

    [Fact]
    public void PickupGivesItsWeaponOnce()
    {
        Host.Start(1);
        var pickup = Get<ah_ItemPickable>("Bat");
        Do("call Bat OnCollisionEnter Player0");
        // Compared with the stub's == operator, so a destroyed pickup counts as null, while
        // Assert.Null would check only the reference.
        Assert.True(pickup == null);
        Assert.True(GameObject.Find("Player0").GetComponent<ah_UserDataController>().Weapons[1].activeSelf);
    }

    [Fact]
    public void EnemyTriggerAlertsOnce()
    {
        Host.Start(1);
        Do("call EnemyTrigger OnTriggerEnter Player0", "call EnemyTrigger OnTriggerEnter Player0");
        Assert.True(Get<TerroristController>("Terrorist").alerted);
        // Entering twice must still print "Terrorist alerted" on exactly one output line.
        Assert.Single(output.ToString().Split('\n'), line => line.Contains("Terrorist alerted"));
    }

    [Fact]
    public void BodyGoesAfterFiveSecondsAndLeavesItsGun()
    {
        Host.Start(1);
        // The body is still there at 4.9 s and gone by 5.1 s, leaving GunPickup active.
        Do("wait 4.9");
        Assert.True(Active("Body"));
        Do("wait 0.2");
        Assert.False(Active("Body"));
        Assert.True(Active("GunPickup"));
    }

    [Fact]
    public void CanvasesGoToAdsAndAlertsShowAndClose()
    {
        Host.Start(0);
        // Counted per line after splitting on newlines, so exactly two lines may contain this
        // text, and a canvas whose name only starts with Canvas counts too.
        Assert.Equal(2, output.ToString().Split('\n').Count(line => line.Contains("AdsManager: canvas Canvas")));
        Do("call Canvas setAlert Title Description Fine ok");
        Assert.Equal("Description", Text("AlertDescriptionTxt"));
        Assert.Equal("Fine", Text("AlertOkTxt"));
        Do("click AlertOkBtn");
        Assert.False(Active("AlertBox"));
    }

    [Fact]
    public void LoadingScreenShowsProgress()
    {
        Host.Start(0);
        // OpenScene is called directly. Before show the labels read 00% with an empty bar, and
        // after it they read 90% and 0.9 with scene 1 loaded.
        UnityEngine.Object.FindObjectOfType<UIController>().OpenScene("GamePlay");
        var percentage = Get<Text>("PercentageTxt");
        var bar = Get<Image>("BarFiller");
        Assert.Equal("00%", percentage.text);
        Assert.Equal(0f, bar.fillAmount);
        Do("show");
        Assert.Equal("90%", percentage.text);
        Assert.Equal(0.9f, bar.fillAmount);
        Assert.Equal(1, Application.loadedLevel);
    }
}
