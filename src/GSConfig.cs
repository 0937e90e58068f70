/*
 * Connects the game to Google Play Game Services through Prime31's GPGManager and
 * PlayGameServices: it tracks sign-in state, opens the achievements, leaderboard and saved-games
 * screens, unlocks score achievements and writes progress to a cloud snapshot. Each Show method
 * opens its screen when signed in, or else sets a GameConfigs2015 flag and starts sign-in. On
 * success, authenticationSucceededEvent reads those flags and calls the same Show methods again,
 * which then clear them. Start loads a persisted collected-count array, or stores the default one
 * on first run.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Prime31;

public class GSConfig : MonoBehaviour {

	private static GSConfig obj;

	public static string LeaderBoardID = "YOUR_LEADERBOARD_ID";
	public static string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
	public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
	public static string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
	public static string ACH_4 = "YOUR_ACHIEVEMENT_ID_4"; 
	public static string ACH_5 = "YOUR_ACHIEVEMENT_ID_5"; 

	public static string[] Ach_all={};  
	public static bool isSignG=false;
	/// <summary>
	/// Holds 18 zeros until Start replaces it with the stored array.
	/// </summary>
	public static int[] objCollectList = new int[18];

	public static int[] UnlockAchievementLevel = new int[] {5,10,20,40,50,75,90,101,125,150};
	public static int[] UnlockAchievementPowerups = new int[] { 50, 75, 50, 5, 75 };
	public static int[] UnlockAchievementUseBoosters = new int[] { 1, 3, 4, 1, 4 };

	void Awake(){
		obj=this;
		
	}

	void Start () {
		Debug.Log ("------- GSCOnfig start::"+objCollectList.Length);
		print ("------- GSCOnfig start 11::"+objCollectList.Length);
				
		// An empty stored array counts as "no data"; the else branch then saves the zeroed array
		// so the next run takes the load path.
		if (PlayerPrefsX.GetIntArray ("objCollectedCount").Length > 0) 
		{
			Debug.Log ("--GSConfig already have data");
			objCollectList = PlayerPrefsX.GetIntArray ("objCollectedCount");
		} 
		else 
		{	
			Debug.Log ("--GSConfig don't have data");
			PlayerPrefsX.SetIntArray ("objCollectedCount", objCollectList);
		}

		print ("------- GSCOnfig start 22::"+objCollectList.Length);

	}
	
	void Update () {




	}	
	

	void OnEnable () {
		// Subscribing here and unsubscribing in OnDisable keeps the static events from calling
		// handlers on a disabled or destroyed component.
		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent += HandleAuthenticationFailedEvent;
	}

	void OnDisable () {
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent -= HandleAuthenticationFailedEvent;
	}
	

	private void authenticationSucceededEvent( string param )
	{
		isSignG = true;
		// These flags are set only by the Show methods when they were called while signed out.
		if (GameConfigs2015.ShowAchievementsOnSignIn)
			ShowAchievements ();
		if (GameConfigs2015.ShowLeaderBoardsOnSignIn)
			ShowLeaderBoard ();
		if (GameConfigs2015.ShowSavedGamessOnSignIn)
			ShowSavedGames ();
	}
	
	private void HandleAuthenticationFailedEvent( string param )
	{
		Debug.Log( "Sign in failed GPG" );
		isSignG = false;
		
	}
	public static void CheckAchievments()
	{
		// On non-mobile builds nothing is unlocked.
		if (gameConfigs.ForMobile) {
			// Thresholds are cumulative: a best score of 60 unlocks ACH_1, ACH_2 and ACH_3, and
			// every call repeats the unlock requests for all reached tiers.
			if (PlayerPrefs.GetInt ("BestScore") >= 10) {
				PlayGameServices.unlockAchievement (ACH_1,true);
			}
			if (PlayerPrefs.GetInt ("BestScore") >= 30) {
				PlayGameServices.unlockAchievement (ACH_2,true);
			}
			if (PlayerPrefs.GetInt ("BestScore") >= 60) {
				PlayGameServices.unlockAchievement (ACH_3,true);
			}
			if (PlayerPrefs.GetInt ("BestScore") >= 100) {
				PlayGameServices.unlockAchievement (ACH_4,true);
			}
			if (PlayerPrefs.GetInt ("BestScore") >= 200) {
				PlayGameServices.unlockAchievement (ACH_5,true);
			}
		}
		

	}

	public static void ShowAchievements()
	{
		if(PlayGameServices.isSignedIn())
		{
			GameConfigs2015.ShowAchievementsOnSignIn=false;
			PlayGameServices.showAchievements();
		}
		else
		{
			// When not signed in, the request is recorded in a flag and sign-in is started;
			// the screen opens once sign-in succeeds.
			GameConfigs2015.ShowAchievementsOnSignIn=true;
			PlayGameServices.authenticate();
				
		}
		
	}
	
	public static void ShowLeaderBoard()
	{
		
		if(PlayGameServices.isSignedIn())
		{	
			GameConfigs2015.ShowLeaderBoardsOnSignIn=false;
			PlayGameServices.showLeaderboard(LeaderBoardID);
			
		}
		else
		{
			GameConfigs2015.ShowLeaderBoardsOnSignIn=true;
			PlayGameServices.authenticate();
			
		}	
		
		
	}



	public static void checkResqueAndBlockersAchievements()
	{






	}

	public static void ShowSavedGames()
	{
		if(PlayGameServices.isSignedIn())
		{
			GameConfigs2015.ShowSavedGamessOnSignIn=false;
			PlayGameServices.showSnapshotList(5,"Saved Game Progress..",false,false);
			// Loads the snapshot under the same key that SaveMyDataSavedGames writes.
			PlayGameServices.loadSnapshot("trainsimSavedKey");
		}
		else
		{
			GameConfigs2015.ShowSavedGamessOnSignIn=true;
			PlayGameServices.authenticate();
				
		}
		
	}
	
	public static void SaveMyDataSavedGames()
	{
		//key, updateExisting, snapshotData, description, conflictPolicy   
		
		string str=PlayerPrefs.GetInt("bestDistance", 1)+"_"+PlayerPrefs.GetInt("totalCoins", 1)+"_"+PlayerPrefs.GetInt("totalGems", 1);
		// Snapshot data is "distance_coins_gems", each value defaulting to 1 when unset; for
		// example 300, 50 and 2 give "300_50_2", stored as UTF-8 bytes.
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);
		
		
		// The description repeats the same three values in readable form, and a save conflict
		// keeps the most recently modified snapshot.
		PlayGameServices.saveSnapshot("trainsimSavedKey",true,bytes,PlayerPrefs.GetInt("bestDistance", 1)+" Best Distance, "+PlayerPrefs.GetInt("totalCoins", 1)+" Coins, "+PlayerPrefs.GetInt("totalGems", 1)+" Total Gems",GPGSnapshotConflictPolicy.MostRecentlyModified);	
		
	}

}
