/*
 * Checks game rules by driving a scene: each test starts the host or takes a mission, issues
 * scripted "call" and "wait" commands, then asserts on active UI objects, PlayerPrefs or
 * GameManager state. Several tests run two missions in turn, so later asserts rest on state left
 * by earlier steps.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules that the jobs rest on: branches and limits of the mission, police and player logic.</summary>
public class RuleTests : SceneTest
{
    [Fact]
    public void PlayerSelectionPrefersMarkThenFallsBackToTheFirst()
    {
        // With both status keys set to Selected, Player2 must win over Player1.
        PlayerPrefs.SetString("Leo davinchi_Status", "Selected");
        PlayerPrefs.SetString("Mark Vikon_Status", "Selected");
        Host.Start(1);
        Assert.True(Active("Player2") && !Active("Player1"));
        // Once neither status is Selected, Player0 must be the only active player.
        PlayerPrefs.SetString("Leo davinchi_Status", "Bought");
        PlayerPrefs.SetString("Mark Vikon_Status", "Bought");
        Host.Start(1);
        Assert.True(Active("Player0") && !Active("Player1") && !Active("Player2"));
    }

    [Fact]
    public void UltimateKillingCompletesWithoutPoliceAndFailsWithPolice()
    {
        TakeMission(1);
        Assert.True(Active("CiviliansKillsUI"));
        Do("wait 33.1");
        Assert.True(Active("MissionCompleted"));
        TakeMission(1);
        // Three civilian kills in this mission bring failure instead of completion when the timer
        // ends.
        Do("call GameManager UpdateCivilianKills", "call GameManager UpdateCivilianKills", "call GameManager UpdateCivilianKills", "wait 33.1");
        Assert.True(Active("MissionFailed"));
        Assert.False(Active("MissionCompleted"));
    }

    [Fact]
    public void CompletionIsCheckedOnceHoweverManyKillsOrTheTimerFollow()
    {
        TakeMission(0);
        for (int i = 0; i < 5; i++)
            Do("call GameManager UpdateGangsterKills");
        Do("wait 4");
        Assert.True(Active("MissionCompleted"));
        Assert.False(Active("MissionFailed"));
        TakeMission(0);
        // Kills arriving after the timer must not unlock anything more, so TotalUnlocked stays 1.
        Do("wait 58.5", "call GameManager UpdateGangsterKills", "call GameManager UpdateGangsterKills", "call GameManager UpdateGangsterKills", "wait 5");
        Assert.Equal(1, PlayerPrefs.GetInt("TotalUnlocked"));
        Assert.False(Active("MissionFailed"));
    }

    [Fact]
    public void RideTimeCountsOnlyOnTheMatchingVehicleAndPoliceFailsTheRide()
    {
        TakeMission(3);
        Do("call GameManager setOnRiding true Car", "wait 2");
        Assert.Equal(0f, GameManager.Instance.RideTime);
        // Half alpha on the bike timer text shows it is idle while riding a car.
        Assert.Equal(0.5f, Get<Text>("BikeRideTimeTxt").alpha);
        Do("call GameManager setOnRiding true Bike", "call GameManager setPoliceStatus true", "wait 23.5");
        Assert.True(Active("MissionFailed"));
        Assert.False(Active("MissionCompleted"));
    }

    [Fact]
    public void PoliceLevelCyclesFromThreatThreeAndNoPoliceMissionsRaiseNoThreat()
    {
        Host.Start(1);
        for (int i = 0; i < 6; i++)
            Do("call GameManager UpdateCivilianKills");
        // Six kills print four police vehicle lines whose third word reads 0, 1, 2, 0, so the
        // level wraps after 2.
        Assert.Equal(new[] { "0", "1", "2", "0" }, output.ToString().Split('\n').Where(line => line.StartsWith("police vehicle")).Select(line => line.Split(' ')[2]));
        TakeMission(0);
        for (int i = 0; i < 3; i++)
            Do("call GameManager UpdateCivilianKills");
        // Kills still count here but raise no fine or police status.
        Assert.Equal("3", Text("CiviliansKillCountTxt"));
        Assert.False(Active("PoliceFine"));
        Assert.False(GameManager.Instance.getPoliceStatus());
    }
}
