/*
 * Builds the two scenes in code: the host hands MainMenu and GamePlay to SceneManager.AddScene,
 * and Load runs them after the previous scene's objects are destroyed. Small helpers make a named
 * object, add one component and optionally wire a button's click, so each scene method is a long
 * run of object creation followed by assignments to the fields the game scripts read. Objects
 * built inactive are skipped by Load's wake pass until something activates them. The loading panel
 * and one mission prop are registered with Resources under a name.
 */
using AldeVia;
using Invector;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// The build's two scenes, built in code as the editor would set them up: every field that the
/// scripts read is set, and buttons are wired as in the editor.
/// </summary>
public static class Scenes
{
    /// <summary>Makes a named object under a parent.</summary>
    static GameObject Empty(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // SetParent with false keeps the local position, rotation and scale as set instead of
        // preserving a world placement.
        go.SetActive(active);
        if (parent != null)
            go.transform.SetParent(parent.transform, false);
        return go;
    }

    static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        // Returns the component, not the object; callers reach the object through its gameObject.
        return Empty(name, parent, active).AddComponent<T>();
    }

    static Button Btn(string name, GameObject parent, UnityAction onClick = null, bool active = true)
    {
        var button = Make<Button>(name, parent, active);
        // With a null onClick the button gets no listener from this method.
        if (onClick != null)
            button.onClick.AddListener(onClick);
        return button;
    }

    static void LoadingPanel()
    {
        var loading = Make<SceneLoading>("LoadingPanel");
        loading.PercentageTxt = Make<Text>("PercentageTxt", loading.gameObject);
        loading.BarFiller = Make<Image>("BarFiller", loading.gameObject);
        // Register assigns by key, so the panel GamePlay builds replaces the menu's entry under
        // LoadingPanel, and Resources.Load with that name returns the latest one.
        Resources.Register("LoadingPanel", loading.gameObject);
    }

    public static void MainMenu()
    {
        Make<AdsManager>("AdsManager");
        var canvas = Make<UIController>("Canvas");
        canvas.gameObject.AddComponent<canvasui>();
        // The UIController's own object is the main canvas.
        canvas.MainCanvas = canvas.gameObject;

        // Starts inactive under the canvas; AlertBox.Setup activates it and its OK button's
        // listener deactivates it again.
        var alert = Make<AlertBox>("AlertBox", canvas.gameObject, false);
        alert.TitleTxt = Make<Text>("AlertTitleTxt", alert.gameObject);
        alert.DescriptionTxt = Make<Text>("AlertDescriptionTxt", alert.gameObject);
        alert.OkBtn = Btn("AlertOkBtn", alert.gameObject);
        alert.BtnTxt = Make<Text>("AlertOkTxt", alert.OkBtn.gameObject);
        // AlertBoxPrefab is this scene object itself, not one registered with Resources.
        canvas.AlertBoxPrefab = alert.gameObject;

        var menu = Make<MainMenu>("MainMenu", canvas.gameObject);
        menu.PlayerCashTxt = Make<Text>("PlayerCashTxt", menu.gameObject);
        menu.SelectedPlayerNameTxt = Make<Text>("SelectedPlayerNameTxt", menu.gameObject);
        // These three buttons get no listener here.
        menu.WatchVideoBtn = Btn("WatchVideoBtn", menu.gameObject);
        menu.SocializeBtn = Btn("SocializeBtn", menu.gameObject);
        menu.PlayBtn = Btn("PlayBtn", menu.gameObject);
        // Method groups bind to this menu instance, so a click calls that MainMenu's method
        // directly.
        Btn("ExitBtn", menu.gameObject, menu.Exit);
        Btn("RateUsBtn", menu.gameObject, menu.RateUs);
        Btn("MoreGamesBtn", menu.gameObject, menu.moregames);
        Btn("RemoveAdsBtn", menu.gameObject, menu.Remove_Ads);
        Btn("GamePlayBtn", menu.gameObject, menu.Game_Play);
        // The popup is inactive, so until it is activated the host's Find cannot reach ExitYesBtn
        // or ExitNoBtn; the same holds for the more-games panel.
        menu.Exitpopup = Empty("Exitpopup", canvas.gameObject, false);
        Btn("ExitYesBtn", menu.Exitpopup, menu.Exit_Yes);
        Btn("ExitNoBtn", menu.Exitpopup, menu.Exit_No);
        menu.more_games = Empty("MoreGamesPanel", canvas.gameObject, false);

        var settings = Make<Settings>("Settings", canvas.gameObject);
        // Settings.Awake adds its listener to MusicToggle, so the field has to be set within this
        // build, before Load's wake pass runs.
        settings.MusicToggle = Make<Toggle>("MusicToggle", settings.gameObject);
        LoadingPanel();
    }

    /// <summary>
    /// Target defaults to 0 and police to off; of all missions built here, only the second story
    /// one turns police on.
    /// </summary>
    static AldeVia.Level Mission(Level.LevelType type, string objective, float time, int reward, int target = 0, bool police = false)
    {
        return new AldeVia.Level { typeOfLevel = type, objectiveOfLevel = objective, timeToComplete = time, rewardOfLevel = reward, target = target, activatePolice = police };
    }

    public static void GamePlay()
    {
        Make<AdsManager>("AdsManager");
        LoadingPanel();

        // Story missions, one a level; the first one brings a prefab and switches scene objects.
        var gangsterProps = Empty("GangsterHideout");
        Resources.Register("GangsterMission", gangsterProps);
        // Story index i becomes level i+1: the loop below gives each one a LevelNo and a mission
        // point.
        var story = new[]
        {
            Mission(Level.LevelType.Kill_Gangsters, "Kill the 3 gangsters of the docks", 60, 500, 3),
            Mission(Level.LevelType.Ultimate_Killing, "Spread panic downtown without getting caught", 30, 300, 0, true),
            Mission(Level.LevelType.HitTarget, "Take out the 2 informers", 60, 400, 2),
            Mission(Level.LevelType.Bike_Steeling_Roaming, "Ride a stolen bike around the city", 20, 200),
        };
        story[0].MissionPrefab = gangsterProps;
        story[0].isEnableMission = true;
        // DockGuards is built inactive and DockTraffic active, both without a parent.
        story[0].Actives = new[] { Empty("DockGuards", null, false) };
        story[0].Deactives = new[] { Empty("DockTraffic") };

        var manager = Make<GameManager>("GameManager");
        // An empty child of the GameManager object.
        Empty("MissionHolder", manager.gameObject);
        manager.AllMissions = story;
        // Each side list holds two missions; the kill ones set a target, the roaming ones leave it
        // at 0.
        manager.UltimateKills = new[] { Mission(Level.LevelType.Ultimate_Killing, "Kill civilians at the mall", 40, 150), Mission(Level.LevelType.Ultimate_Killing, "Kill civilians at the beach", 50, 180) };
        manager.GangsterKills = new[] { Mission(Level.LevelType.Kill_Gangsters, "Kill the bikers gang", 60, 250, 4), Mission(Level.LevelType.Kill_Gangsters, "Kill the dealers", 60, 220, 5) };
        manager.Bike_Roaming = new[] { Mission(Level.LevelType.Bike_Steeling_Roaming, "Ride to the harbour", 25, 120), Mission(Level.LevelType.Bike_Steeling_Roaming, "Ride through the hills", 35, 140) };
        manager.Vehicle_Roaming = new[] { Mission(Level.LevelType.Vehicle_Steeling_Roaming, "Drive the stolen car home", 30, 130), Mission(Level.LevelType.Vehicle_Steeling_Roaming, "Drive the van to the garage", 40, 160) };
        manager.ActionBtn = Empty("ActionBtn");
        var inventory = Empty("MissionInventory");
        // Only the transform is kept; the mission points below become its children.
        manager.MissionInventory = inventory.transform;

        var levels = Make<ah_LevelManager>("LevelManager");
        // Three players at indices 0 to 2, each tagged Player.
        levels.AllPlayer = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Built around a Collider, so the host's call command can pass a player by name where
            // a Collision or Collider parameter is expected.
            var player = Make<Collider>("Player" + i).gameObject;
            player.tag = "Player";
            player.AddComponent<vMeleeManager>();
            player.AddComponent<vMeleeCombatInput>();
            var data = player.AddComponent<ah_UserDataController>();
            // Both weapons start inactive as children of their player.
            data.Weapons = new[] { Empty("Knife", player, false), Empty("Bat", player, false) };
            levels.AllPlayer[i] = player;
        }
        // One level entry per story mission, so adding a story mission also adds a level and a
        // mission point.
        levels.Levels = new ah_LevelManager.Level[story.Length];
        for (int i = 0; i < story.Length; i++)
        {
            var point = Make<MissionPoint>("MissionPoint" + i, inventory);
            // The cast converts by underlying number, so it stays right only while
            // MissionPoint.LevelType lists its members in the same order as Level.LevelType;
            // story[2], HitTarget, becomes the MissionPoint member with HitTarget's value.
            point.typeOfLevel = (MissionPoint.LevelType)story[i].typeOfLevel;
            var spawn = Empty("PlayerPos" + i).transform;
            // Spawns sit 100 units apart along x: PlayerPos0 at (0, 0, 10), PlayerPos3 at (300, 0,
            // 10).
            spawn.position = new Vector3(100 * i, 0, 10);
            // LevelNo is one-based text: index 0 gets "1".
            levels.Levels[i] = new ah_LevelManager.Level { LevelNo = (i + 1).ToString(), MissionProvider = point.gameObject, PlayerPos = spawn };
        }

        // Every HUD panel below is a child of this canvas; GameManager reaches it through
        // uiManager.
        var ui = Make<UIManager>("HUDCanvas");
        ui.gameObject.AddComponent<canvasui>();
        manager.uiManager = ui;
        var hud = ui.gameObject;

        // Built inactive; its message box button reveals the mission body, whose accept and
        // decline buttons get no listener here.
        var call = Make<MissionCall>("MissionCall", hud, false);
        call.MessageBox = Empty("MessageBox", call.gameObject);
        call.MissionBody = Empty("MissionBody", call.gameObject, false);
        // The lambda captures call, so the click activates this MissionCall's own body.
        Btn("MessageBoxBtn", call.MessageBox, () => call.MissionBody.SetActive(true));
        call.ObjectiveTxt = Make<Text>("ObjectiveTxt", call.MissionBody);
        call.RewardTxt = Make<Text>("RewardTxt", call.MissionBody);
        call.TimeTxt = Make<Text>("TimeTxt", call.MissionBody);
        call.AcceptBtn = Btn("AcceptBtn", call.MissionBody);
        call.DeclineBtn = Btn("DeclineBtn", call.MissionBody);
        ui.MissionReceived = call;

        // The completed and failed panels are built the same way, each inactive with four fields
        // set.
        var completed = Make<MissionCompleted>("MissionCompleted", hud, false);
        completed.objTxt = Make<Text>("CompletedObjTxt", completed.gameObject);
        completed.descriptionTxt = Make<Text>("CompletedDescTxt", completed.gameObject);
        completed.rewardTxt = Make<Text>("CompletedRewardTxt", completed.gameObject);
        completed.AcceptBtn = Btn("CompletedBtn", completed.gameObject);
        ui.MissionCompleted = completed;

        var failed = Make<MissionFailed>("MissionFailed", hud, false);
        failed.objTxt = Make<Text>("FailedObjTxt", failed.gameObject);
        failed.descriptionTxt = Make<Text>("FailedDescTxt", failed.gameObject);
        failed.rewardTxt = Make<Text>("FailedRewardTxt", failed.gameObject);
        failed.AcceptBtn = Btn("FailedBtn", failed.gameObject);
        ui.MissionFailed = failed;

        var busted = Make<BustedPolice>("Busted", hud, false);
        busted.descriptionTxt = Make<Text>("BustedDescTxt", busted.gameObject);
        busted.fineTxt = Make<Text>("BustedFineTxt", busted.gameObject);
        busted.PayFineBtn = Btn("BustedPayBtn", busted.gameObject);
        ui.Busted = busted;

        var dead = Make<PlayerDeadUI>("PlayerDead", hud, false);
        dead.TimeTxt = Make<Text>("DeadTimeTxt", dead.gameObject);
        dead.descriptionTxt = Make<Text>("DeadDescTxt", dead.gameObject);
        dead.fineTxt = Make<Text>("DeadFineTxt", dead.gameObject);
        // The pay-cash panel starts inactive and the watch-video panel active, but both stay
        // hidden while the dead panel itself is inactive.
        dead.PayCashPanel = Empty("PayCashPanel", dead.gameObject, false);
        dead.PayFineBtn = Btn("DeadPayBtn", dead.PayCashPanel);
        dead.WatchVideoPanel = Empty("WatchVideoPanel", dead.gameObject);
        dead.WatchVideoBtn = Btn("DeadVideoBtn", dead.WatchVideoPanel);
        ui.playerDeadUI = dead;

        var police = Make<PoliceFine>("PoliceFine", hud, false);
        police.iconPolice = Make<Image>("PoliceIcon", police.gameObject);
        police.ThreatLevelFiller = Make<Image>("ThreatLevelFiller", police.gameObject);
        police.payingFineBtn = Btn("PayFineBtn", police.gameObject);
        ui.PoliceThreat = police;

        ui.TimerTxt = Make<Text>("TimerTxt", hud);
        ui.CiviliansKillCountTxt = Make<Text>("CiviliansKillCountTxt", hud);
        ui.CashTxt = Make<Text>("CashTxt", hud);
        // Each mission-type list holds one group; the kill count and ride time texts are its
        // children, so they show only while that group is active.
        ui.OnCiviliansKillsMissionUI = new[] { Empty("CiviliansKillsUI", hud, false) };
        ui.OnGangsterKillsMissionUI = new[] { Empty("GangsterKillsUI", hud, false) };
        ui.OnBikeRidingMissionUI = new[] { Empty("BikeRidingUI", hud, false) };
        ui.OnCarRidingMissionUI = new[] { Empty("CarRidingUI", hud, false) };
        ui.GangsterKillCountTxt = Make<Text>("GangsterKillCountTxt", ui.OnGangsterKillsMissionUI[0]);
        ui._bikeRideTimeTxt = Make<Text>("BikeRideTimeTxt", ui.OnBikeRidingMissionUI[0]);
        ui._carRideTimeTxt = Make<Text>("CarRideTimeTxt", ui.OnCarRidingMissionUI[0]);

        ui.CallerPanel = Empty("CallerPanel", hud, false);
        // Panel and caller both start inactive; the answer button sits in the panel and activates
        // the caller, so showing the panel alone does not show the messages.
        var caller = Make<MissionCaller>("MissionCaller", ui.CallerPanel, false);
        Btn("AnswerBtn", ui.CallerPanel, () => caller.gameObject.SetActive(true));
        caller.callerMessages = new[] { "Got a job for you, interested?", "The boss needs a hand tonight." };
        caller.playerMessages = new[] { "Tell me more.", "What does it pay?" };
        caller.callerMsg = Make<Text>("CallerMsgTxt", caller.gameObject);
        caller.playerMsg = Make<Text>("PlayerMsgTxt", caller.gameObject);
        caller.yesBtn = Btn("CallYesBtn", caller.gameObject);
        caller.noBtn = Btn("CallNoBtn", caller.gameObject);
        // Only the object is stored; the button starts inactive with no listener.
        ui.ShootBtn = Btn("ShootBtn", hud, null, false).gameObject;

        var pause = Make<GameplayPause>("GameplayPause", hud, false);
        // The pause button sits on the HUD, outside the inactive pause panel, so the host can
        // click it first.
        Btn("PauseBtn", hud, () => pause.gameObject.SetActive(true));
        pause.TitleTxt = Make<Text>("PauseTitleTxt", pause.gameObject);
        pause.DescriptionTxt = Make<Text>("PauseDescTxt", pause.gameObject);
        pause.YesBtn = Btn("PauseYesBtn", pause.gameObject);
        Make<Text>("PauseYesTxt", pause.YesBtn.gameObject);
        pause.NoBtn = Btn("PauseNoBtn", pause.gameObject);
        Make<Text>("PauseNoTxt", pause.NoBtn.gameObject);
        pause.SensTxt = Make<Text>("SensTxt", pause.gameObject);
        pause.SensSlider = Make<Slider>("SensSlider", pause.gameObject);
        // The range is 5 to 10; the host's slide command finds this slider by the name SensSlider,
        // and value changes go to UpdateSensTxt.
        pause.SensSlider.minValue = 5;
        pause.SensSlider.maxValue = 10;
        pause.SensSlider.onValueChanged.AddListener(pause.UpdateSensTxt);

        // The world: the systems that are not in this code, reduced to what the scripts reach.
        Make<TouchPad>("TouchPad");
        var ai = Make<CreateAI>("CreateAI");
        // Three police cars, so ActivatePoliceVehicle accepts levels 0 to 2; level 3 indexes past
        // the array and throws.
        ai.PoliceVehicles = new[] { Empty("PoliceCar0", ai.gameObject, false), Empty("PoliceCar1", ai.gameObject, false), Empty("PoliceCar2", ai.gameObject, false) };
        Make<vGameController>("GameController");
        Make<FloorTrigger>("Floor");
        var terrorist = Make<TerroristController>("Terrorist");
        // The trigger collider and EnemyTrigger share one child object of the terrorist.
        Make<SphereCollider>("EnemyTrigger", terrorist.gameObject).gameObject.AddComponent<EnemyTrigger>();
        // A scene object of its own, separate from the inactive Bat children of the players.
        Make<ah_ItemPickable>("Bat");
        var body = Make<RemoveBody>("Body");
        body.GunPickup = Empty("GunPickup", body.gameObject);
        var car = Make<Collider>("PlayerCar");
        // The player car has a weapon and player status; the traffic car keeps hasWeapon false and
        // has AI status.
        car.gameObject.AddComponent<CarComponents>().hasWeapon = true;
        car.gameObject.AddComponent<AIVehicle>().vehicleStatus = VehicleStatus.Player;
        var traffic = Make<Collider>("TrafficCar");
        traffic.gameObject.AddComponent<CarComponents>();
        traffic.gameObject.AddComponent<AIVehicle>().vehicleStatus = VehicleStatus.AI;
    }
}
