/*
 * Reports the internet as on unless Unity says it is not reachable.
 */
using UnityEngine;

public class FBMainMenu : MonoBehaviour
{
	public static bool IsInternetON { get { return Application.internetReachability != NetworkReachability.NotReachable; } }
}
