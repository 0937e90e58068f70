/*
 * Xunit tests that build the menu through MenuScene.Load, press buttons by name and check
 * MenuPageHandler, PlayerPrefs and the static fields of the Play Games, billing, ads and Facebook
 * classes. That static state outlives a test, so the constructor resets it before each test. Open
 * loads a fresh scene, and Click gives each button two seconds of engine time. Results are read
 * from recorded fields such as Application.openedURL and PlayGameServices.shown.
 */
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Facebook.Unity;
using Prime31;
using Xunit;

public class MenuTests
{
	MenuPageHandler menu;

	public MenuTests ()
	{
		PlayerPrefs.DeleteAll ();
		// FirstStartShowsMenuAdAndSignsIn deletes this entry again so that it starts with no
		// stored preferences.
		PlayerPrefs.SetInt ("PlayingForFirstTime", 1);
		// The chained assignment sets all three flags to false, so sign-in succeeds unless a test
		// refuses it and nobody starts signed in.
		PlayGameServices.signedIn = PlayGameServices.refuseSignIn = GSConfig.isSignG = false;
		PlayGameServices.shown = null;
		PlayGameServices.unlockedAchievements.Clear ();
		GameConfigs2015.ShowLeaderBoardsOnSignIn = false;
		// Eighteen zeros, the array the collectibles test expects the first Open to store.
		GSConfig.objCollectList = new int[18];
		gameConfigs.playStoreVersion = "1.0";
	}

	void Open ()
	{
		menu = MenuScene.Load ();
	}

	void Click (params string[] buttons)
	{
		foreach (string button in buttons) {
			menu.OnButtonClick (button);
			// Two seconds let any Invoke scheduled by the click run before the next button is
			// pressed.
			Engine.Run (2f);
		}
	}

	/// <summary>
	/// Reads a non-public Image field of the handler by reflection, the same fields
	/// MenuScene.SetSerialized writes.
	/// </summary>
	Image Serialized (string field)
	{
		return (Image)typeof (MenuPageHandler).GetField (field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue (menu);
	}

	void StoreSnapshot (string data)
	{
		// Puts the bytes in PlayGameServices.snapshots under the key that the savegame button is
		// expected to load.
		PlayGameServices.saveSnapshot ("trainsimSavedKey", true, Encoding.UTF8.GetBytes (data), "", GPGSnapshotConflictPolicy.MostRecentlyModified);
	}

	[Fact]
	public void FirstStartShowsMenuAdAndSignsIn ()
	{
		// Removes the constructor's PlayingForFirstTime entry; the test then expects one ad, an
		// automatic successful sign-in with the On sprite, and the +1 buttons shown.
		PlayerPrefs.DeleteAll ();
		int ads = Advertisement.shownCount;
		Open ();
		Assert.Equal (eMENU_STATE.Menu, GlobalVariables.mMenuState);
		Assert.False (menu._StorePage.GetComponent<Canvas> ().enabled);
		Assert.True (menu._NoAdsBtn.enabled);
		Assert.Same (menu._SoundSpr [0], menu._SoundBtn.sprite);
		Assert.Equal (ads + 1, Advertisement.shownCount);
		Assert.True (GameConfigs2015.CSignIn);
		Assert.Same (menu._GPGSSpr [1], menu._GPGSSignInBtn.sprite);
		Assert.True (PlusButtonsAPIExample.mee.showing);
	}

	[Fact]
	public void ButtonOutsideItsStateDoesNothing ()
	{
		Open ();
		// Sounds and Close belong to the settings and store pages; pressed from the main menu,
		// they must change neither the stored setting nor the state.
		Click ("Sounds", "Close");
		Assert.False (PlayerPrefs.HasKey (GlobalVariables.sSoundsString));
		Assert.Equal (eMENU_STATE.Menu, GlobalVariables.mMenuState);
	}

	[Fact]
	public void PlayLoadsTheLoadingScene ()
	{
		Open ();
		Click ("Play");
		Assert.Equal ("LoadingScene", Application.loadedLevelName);
		Assert.Equal ("TrainSelection", GlobalVariables.sSceneToBeLoaded);
		// Alpha 1 means the camera's FadeImage was faded fully before the scene change.
		Assert.Equal (1f, menu._cameraScr._FadeImage.color.a);
		Assert.False (PlusButtonsAPIExample.mee.showing);
	}

	[Fact]
	public void SettingsCreditsAndBack ()
	{
		Open ();
		Click ("Settings");
		Assert.Equal (eMENU_STATE.Settings, GlobalVariables.mMenuState);
		Assert.True (menu._SettingsPage.GetComponent<Canvas> ().enabled);
		// 1280 is _ViewsX[1], the settings view; returning to the menu is expected to move back to
		// 0.
		Assert.Equal (1280f, menu._cameraScr.transform.localPosition.x);
		// Credits toggles: the first press hides the settings background and promo button, and the
		// second shows the background again.
		Click ("Credits");
		Assert.False (Serialized ("_SettingsBG").enabled);
		Assert.False (Serialized ("_PromoButton").enabled);
		Click ("Credits");
		Assert.True (Serialized ("_SettingsBG").enabled);
		Click ("Menu");
		Assert.Equal (eMENU_STATE.Menu, GlobalVariables.mMenuState);
		Assert.True (menu._MenuPage.GetComponent<Canvas> ().enabled);
		Assert.Equal (0f, menu._cameraScr.transform.localPosition.x);
	}

	[Fact]
	public void SoundsFlipsTheStoredSetting ()
	{
		Open ();
		// A stored 1 means muted, so volume 0 and the second sprite; the next press restores 0,
		// volume 1 and the first sprite.
		Click ("Settings", "Sounds");
		Assert.Equal (1, PlayerPrefs.GetInt (GlobalVariables.sSoundsString));
		Assert.Equal (0f, AudioListener.volume);
		Assert.Same (menu._SoundSpr [1], menu._SoundBtn.sprite);
		Click ("Sounds");
		Assert.Equal (0, PlayerPrefs.GetInt (GlobalVariables.sSoundsString));
		Assert.Equal (1f, AudioListener.volume);
		Assert.Same (menu._SoundSpr [0], menu._SoundBtn.sprite);
	}

	[Fact]
	public void StorePagesAndClose ()
	{
		Open ();
		Click ("Store");
		Assert.Equal (eMENU_STATE.Store, GlobalVariables.mMenuState);
		Assert.True (menu._StorePage.GetComponent<Canvas> ().enabled);
		// After NextStore the content is expected at x -732 with only the previous button active,
		// and after PrevStore back at 254 with only the next button.
		Click ("NextStore");
		Assert.Equal (-732f, menu.contentViewer.transform.localPosition.x);
		Assert.True (menu.prev_btn.activeSelf && !menu.Next_btn.activeSelf);
		Click ("PrevStore");
		Assert.Equal (254f, menu.contentViewer.transform.localPosition.x);
		Assert.True (menu.Next_btn.activeSelf && !menu.prev_btn.activeSelf);
		Click ("Close");
		Assert.Equal (eMENU_STATE.Menu, GlobalVariables.mMenuState);
		Assert.False (menu._StorePage.GetComponent<Canvas> ().enabled);
	}

	[Fact]
	public void MoreGamesOpensThePublisherSearch ()
	{
		Open ();
		Click ("MoreGames");
		Assert.StartsWith ("market://search?q=pub", Application.openedURL);
	}

	[Fact]
	public void UpdatePopUpOpensTheStoreOrCloses ()
	{
		// 1.1 is newer than Application.version 1.0, so the pop-up is expected at start; later
		// 1.0.2 is also expected to count as newer.
		gameConfigs.playStoreVersion = "1.1";
		Open ();
		Assert.Equal (eMENU_STATE.updatepop, GlobalVariables.mMenuState);
		Assert.True (menu._UpdatePage.gameObject.activeSelf);
		Click ("update_btn");
		Assert.Equal ("market://details?id=com.mellelix.indianhilltraindriving", Application.openedURL);
		Assert.Equal (eMENU_STATE.Menu, GlobalVariables.mMenuState);
		Assert.False (menu._UpdatePage.gameObject.activeSelf);
		gameConfigs.playStoreVersion = "1.0.2";
		Open ();
		Assert.Equal (eMENU_STATE.updatepop, GlobalVariables.mMenuState);
		Click ("update_close");
		Assert.Equal (eMENU_STATE.Menu, GlobalVariables.mMenuState);
	}

	[Fact]
	public void SignInFollowsTheAnswer ()
	{
		// authenticate then raises authenticationFailedEvent, and the handler is expected to keep
		// isSignG false and the Off sprite.
		PlayGameServices.refuseSignIn = true;
		Open ();
		Click ("SignIn");
		Assert.False (GSConfig.isSignG);
		Assert.Same (menu._GPGSSpr [0], menu._GPGSSignInBtn.sprite);
		PlayGameServices.refuseSignIn = false;
		Click ("SignIn");
		Assert.True (GSConfig.isSignG);
		Assert.Same (menu._GPGSSpr [1], menu._GPGSSignInBtn.sprite);
	}

	[Fact]
	public void LeaderboardWaitsForSignInAchievementsShowAtOnce ()
	{
		// With sign-in refused, Leaderboard is expected only to set ShowLeaderBoardsOnSignIn; a
		// later successful sign-in should show the screen and clear the flag.
		PlayGameServices.refuseSignIn = true;
		Open ();
		Click ("Leaderboard");
		Assert.True (GameConfigs2015.ShowLeaderBoardsOnSignIn);
		Assert.Null (PlayGameServices.shown);
		PlayGameServices.refuseSignIn = false;
		Click ("SignIn");
		Assert.Equal ("leaderboard " + GSConfig.LeaderBoardID, PlayGameServices.shown);
		Assert.False (GameConfigs2015.ShowLeaderBoardsOnSignIn);
		Click ("Achievement");
		Assert.Equal ("achievements", PlayGameServices.shown);
	}

	[Fact]
	public void BestScoreUnlocksAchievementsOnMobileOnly ()
	{
		// A best score of 60 is expected to unlock the first three achievements in order;
		// ForMobile is reset before the assert, so a failure cannot leave it false for other
		// tests.
		PlayerPrefs.SetInt ("BestScore", 60);
		GSConfig.CheckAchievments ();
		Assert.Equal (new[] { GSConfig.ACH_1, GSConfig.ACH_2, GSConfig.ACH_3 }, PlayGameServices.unlockedAchievements);
		PlayGameServices.unlockedAchievements.Clear ();
		gameConfigs.ForMobile = false;
		GSConfig.CheckAchievments ();
		gameConfigs.ForMobile = true;
		Assert.Empty (PlayGameServices.unlockedAchievements);
	}

	[Fact]
	public void SavedGameRaisesStoredProgress ()
	{
		// Expected: levels 5 and trains 3 from the first and third fields, stars 3, 2, 1, 0 for
		// levels 0 to 3 from the digits of the last field, and coins kept at 1000 rather than
		// lowered to 900.
		StoreSnapshot ("5_900_3_3210");
		PlayerPrefs.SetInt (GlobalVariables.sTotalCoinsAvaliable, 1000);
		Open ();
		Click ("SignIn", "savegame");
		Assert.Equal (5, PlayerPrefs.GetInt (GlobalVariables.sTotalUnlockedLevels));
		Assert.Equal (1000, PlayerPrefs.GetInt (GlobalVariables.sTotalCoinsAvaliable));
		Assert.Equal (3, PlayerPrefs.GetInt (GlobalVariables.sTotalTrainsUnlocked));
		for (int level = 0; level < 4; level++)
			Assert.Equal (3 - level, PlayerPrefs.GetInt (GlobalVariables.sStarsGainedInEachLevel + level, -1));
		Assert.Contains ("showToast", AndroidJavaClass.lastCall);
		AndroidJavaClass.lastCall = null;
		// lastCall was cleared, so this assert sees a new toast for the second snapshot, which
		// raises levels to 6.
		StoreSnapshot ("6_900_3_2");
		Click ("savegame");
		Assert.Equal (6, PlayerPrefs.GetInt (GlobalVariables.sTotalUnlockedLevels));
		Assert.Contains ("showToast", AndroidJavaClass.lastCall);
	}

	[Fact]
	public void SavedGameIsStoredUnderTheLoadedKeyAndShortOnesChangeNothing ()
	{
		PlayerPrefs.SetInt ("bestDistance", 7);
		PlayerPrefs.SetInt (GlobalVariables.sTotalCoinsAvaliable, 8);
		PlayerPrefs.SetInt ("totalGems", 9);
		// Expected layout bestDistance_coins_totalGems, here 7_8_9; loading this three-field
		// snapshot back must leave levels unset and coins at 8.
		GSConfig.SaveMyDataSavedGames ();
		Assert.Equal ("7_8_9", Encoding.UTF8.GetString (PlayGameServices.snapshots ["trainsimSavedKey"]));
		Open ();
		Click ("SignIn", "savegame");
		Assert.False (PlayerPrefs.HasKey (GlobalVariables.sTotalUnlockedLevels));
		Assert.Equal (8, PlayerPrefs.GetInt (GlobalVariables.sTotalCoinsAvaliable));
	}

	[Fact]
	public void CollectiblesAreStoredOnFirstRunAndLoadedLater ()
	{
		Open ();
		// The first Open is expected to store objCollectList; once a value is stored, the next
		// Open is expected to load it instead.
		Assert.Equal (new int[18], PlayerPrefsX.GetIntArray ("objCollectedCount"));
		PlayerPrefsX.SetIntArray ("objCollectedCount", new[] { 4, 5 });
		Open ();
		Assert.Equal (new[] { 4, 5 }, GSConfig.objCollectList);
	}

	[Fact]
	public void OnlyPaidPurchasesGrant ()
	{
		Open ();
		// An unpaid purchase raises purchaseFailedEvent, so no coins are added; nextPurchasePaid
		// covers one purchase only, so it is set again before each paid click.
		Click ("Store", "Buy1");
		Assert.Equal (0, PlayerPrefs.GetInt (GlobalVariables.sTotalCoinsAvaliable));
		GoogleIAB.nextPurchasePaid = true;
		Click ("Buy1");
		Assert.Equal (InAppPurchaseManager.CoinsInPack [0], PlayerPrefs.GetInt (GlobalVariables.sTotalCoinsAvaliable));
		GoogleIAB.nextPurchasePaid = true;
		// The combined pack is expected to store both totals, 30 levels and 6 trains.
		Click ("UnlockAllLevelsAndTrains");
		Assert.Equal (GlobalVariables.iTotalLevels, PlayerPrefs.GetInt (GlobalVariables.sTotalUnlockedLevels));
		Assert.Equal (GlobalVariables.iTotalTrains, PlayerPrefs.GetInt (GlobalVariables.sTotalTrainsUnlocked));
	}

	[Fact]
	public void PaidNoAdsHidesButtonAndAdsOnNextStart ()
	{
		Open ();
		GoogleIAB.nextPurchasePaid = true;
		// A paid no_ads purchase stores NoAdsPurchase as Success; the next Open is expected to
		// disable the button and show no ad.
		Click ("NoAds");
		int ads = Advertisement.shownCount;
		Open ();
		Assert.False (menu._NoAdsBtn.enabled);
		Assert.Equal (ads, Advertisement.shownCount);
	}

	[Fact]
	public void ShareAndPromoCode ()
	{
		Open ();
		// share_btn is expected to share the FBLoginButton store link; Promo, pressed from
		// settings, opens the redeem page.
		Click ("share_btn");
		Assert.Equal ("https://play.google.com/store/apps/details?id=com.mellelix.indianhilltraindriving", FB.sharedLink.ToString ());
		Click ("Settings", "Promo");
		Assert.Equal ("https://play.google.com/redeem", Application.openedURL);
	}
}
