/*
 * Keeps level progress in the PlayerPrefs key TotalUnlocked and uses it as the index into Levels
 * for both the active mission provider and the player's spawn transform. Awake seeds that key,
 * hides all characters and missions, then activates one AllPlayer entry at the spawn point, chosen
 * from the saved selection flags.
 */
using UnityEngine;


using System;

public class ah_LevelManager : MonoBehaviour {
	
	public GameObject PlayerPreb;
	public GameObject[] AllPlayer;
	public bool LoadThisLevel;
	public int CurrentLevelNo;
	public Level[] Levels;

	static public ah_LevelManager Instance;

	[Serializable]
	public class Level{
		public string LevelNo;
		public string task;
		public GameObject MissionProvider;
		public Transform PlayerPos;
		
	}

	// Use this for initialization

	void Awake(){

	
		// Only the first instance is stored, but every instance still runs its own setup below.
		if (Instance == null) {
			Instance = this;
		}

	
		SetInitialReferences();
		
		LoadPlayer();
		
	}


	void Start () {
		
	}

	void  SetInitialReferences ()
	{
		// Progress starts at 0 on the first run, so later reads index Levels[0].
		if (!PlayerPrefs.HasKey("TotalUnlocked")) {
			PlayerPrefs.SetInt ("TotalUnlocked", 0);
		}

		DisableAllPlayers ();
		
	
		
		DisableAllMissions ();
		
		
		
		
	}
	void  DisableAllPlayers ()
	{
		foreach (GameObject  player in AllPlayer) {
			player.SetActive (false);
		}
	}
	public void  DisableAllMissions ()
	{
		foreach (Level  level in Levels) {
			level.MissionProvider.SetActive (false);
		}
	}
	public void  SetNextLevel ()
	{
		
		int level = PlayerPrefs.GetInt ("TotalUnlocked");
		
		// Progress is capped at the last index; with 5 levels it stops at 4.
		if (level < Levels.Length - 1) {
			PlayerPrefs.SetInt ("TotalUnlocked", level + 1);
		}
		
	}

	public int GetCurrentUnlockedLevel(){

		return PlayerPrefs.GetInt ("TotalUnlocked");


	}
	public void  LoadCurrentLevel ()
	{

		DisableAllMissions ();

		Levels [GetCurrentUnlockedLevel()].MissionProvider.SetActive (true);
		
	}
	public void  LoadPlayer ()
	{

		// The flags are checked in order, so the index 2 character wins if both are Selected. With
		// neither flag Selected, AllPlayer[0] is used.
		if (PlayerPrefs.GetString ("Mark Vikon_Status").Equals ("Selected")) {
			PlayerPreb = AllPlayer [2];
		} else if (PlayerPrefs.GetString ("Leo davinchi_Status").Equals ("Selected")) {
			PlayerPreb = AllPlayer [1];
		} else {

			PlayerPreb = AllPlayer [0];
		}
		
		
		PlayerPreb.SetActive (true);

		PlayerPreb.transform.position = GetPlayerPos().position;
		PlayerPreb.transform.rotation = GetPlayerPos().rotation;
		
		
	}
	public Transform GetPlayerPos ()
	{
		
		return Levels [GetCurrentUnlockedLevel()].PlayerPos;

	}




	
}
