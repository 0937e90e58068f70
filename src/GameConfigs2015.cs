/// <summary>
/// Holds static flags that ask for screens after sign-in, and CSignIn, which reads
/// GSConfig.isSignG.
/// </summary>
public class GameConfigs2015
{
	public static bool ShowAchievementsOnSignIn;
	public static bool ShowLeaderBoardsOnSignIn;
	public static bool ShowSavedGamessOnSignIn;

	public static bool CSignIn { get { return GSConfig.isSignG; } }
}
