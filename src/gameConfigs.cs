/*
 * Awake sets mee, and jarToast passes a message to the static Java method showToast; ForMobile and
 * playStoreVersion are shared settings read elsewhere.
 */
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	public static bool ForMobile = true;
	public static string playStoreVersion = "1.0";

	void Awake ()
	{
		mee = this;
	}

	public void jarToast (string _message)
	{
		AndroidJavaClass ajc = new AndroidJavaClass ("com.example.passmsg.MainActivity");
		ajc.CallStatic ("showToast", _message);
	}
}
