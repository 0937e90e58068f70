/// <summary>
/// Enums for menu states, scenes and ExternalInterfaceHandler's actions, plus shared statics:
/// mMenuState, which the console loop and tests read after each button, and totals of 30 levels and
/// 6 trains that the unlock-all purchases store. The sTotal…, sStarsGainedInEachLevel and
/// sSoundsString strings are PlayerPrefs keys; per-level stars append the level index to their key.
/// </summary>
public enum eMENU_STATE { InititalAniamtion, Menu, LevelSelection, Settings, Store, ExitPopUp, updatepop }
public enum eCURRENT_SCENE { Menu, GamePlay }
public enum eBUTTON_CALL_STATE { ShowPopUpAds, SignIn, ShowLeaderboard, ShowAchievement, RemoveAds, PromoCode, Exit }
public enum eACHIEVEMENTS_STATE { None }
public enum eADS_STATE { Menu }

public class GlobalVariables
{
	public static eMENU_STATE mMenuState;
	public static eCURRENT_SCENE mCurrentScene;
	public static int iNextLevelToUnlock = 1;
	public static string sSceneToBeLoaded;

	public static int iTotalLevels = 30;
	public static int iTotalTrains = 6;

	public static string sTotalUnlockedLevels = "TotalLevelsToUnlock";
	public static string sTotalCoinsAvaliable = "totalCoins";
	public static string sTotalTrainsUnlocked = "TotalTrainsUnlocked";
	public static string sStarsGainedInEachLevel = "StarsGainedInLevel";
	public static string sSoundsString = "Sounds";
	public static string TrainVersion = "TrainVersion";
}
