/*
 * A stored Sounds value of 1 means muted: volume 0 and no click sound, while 0 or a missing key
 * means sound on. ChangeSoundState flips 0 and 1 and reapplies the volume; Start applies the
 * stored value once.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
	public static SoundController Instance;
	public AudioSource _ClickSound;

	void Awake ()
	{
		Instance = this;
	}

	void Start ()
	{
		ApplySoundState ();
	}

	public void OnButtonClick ()
	{
		if (PlayerPrefs.GetInt (GlobalVariables.sSoundsString) == 0)
			_ClickSound.Play ();
	}

	public void ChangeSoundState ()
	{
		PlayerPrefs.SetInt (GlobalVariables.sSoundsString, 1 - PlayerPrefs.GetInt (GlobalVariables.sSoundsString));
		ApplySoundState ();
	}

	void ApplySoundState ()
	{
		AudioListener.volume = PlayerPrefs.GetInt (GlobalVariables.sSoundsString) == 1 ? 0 : 1;
	}
}
