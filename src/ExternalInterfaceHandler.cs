/*
 * Runs the platform action that a button call asks for. Ads show only if the NoAdsPurchase
 * preference is not "Success" and an ad is ready. Sign-in starts only when the player is not
 * already signed in. Leaderboard and achievements go through GSConfig, and the promo code opens
 * the redeem page. Awake publishes the instance as Instance. If a callback is given, it gets the
 * same state and "Done" after the action, whether or not anything happened.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using Prime31;

public class ExternalInterfaceHandler : MonoBehaviour
{
	public static ExternalInterfaceHandler Instance;

	void Awake ()
	{
		Instance = this;
	}

	public void OnExternalCallFromGame (eBUTTON_CALL_STATE _state, string _data, Action<eBUTTON_CALL_STATE, string> _callback = null, eACHIEVEMENTS_STATE _achievement = eACHIEVEMENTS_STATE.None, eADS_STATE _ads = eADS_STATE.Menu)
	{
		if (_state == eBUTTON_CALL_STATE.ShowPopUpAds) {
			if (PlayerPrefs.GetString ("NoAdsPurchase") != "Success" && Advertisement.IsReady ())
				Advertisement.Show ();
		} else if (_state == eBUTTON_CALL_STATE.SignIn) {
			if (!PlayGameServices.isSignedIn ())
				PlayGameServices.authenticate ();
		} else if (_state == eBUTTON_CALL_STATE.ShowLeaderboard) {
			GSConfig.ShowLeaderBoard ();
		} else if (_state == eBUTTON_CALL_STATE.ShowAchievement) {
			GSConfig.ShowAchievements ();
		} else if (_state == eBUTTON_CALL_STATE.PromoCode) {
			Application.OpenURL ("https://play.google.com/redeem");
		} else if (_state == eBUTTON_CALL_STATE.Exit) {
			Application.Quit ();
		}
		if (_callback != null)
			_callback (_state, "Done");
	}
}
