/*
 * Scales each button in _Buttons to full size or to zero over a quarter second with iTween, so a
 * page's buttons grow in or shrink away together.
 */
using UnityEngine;

public class ButtonAnims : MonoBehaviour
{
	public GameObject[] _Buttons;

	public void CallAllAnims ()
	{
		foreach (GameObject button in _Buttons)
			iTween.ScaleTo (button, iTween.Hash ("x", 1, "y", 1, "time", 0.25f, "easetype", iTween.EaseType.linear));
	}

	public void ReverseAll ()
	{
		foreach (GameObject button in _Buttons)
			iTween.ScaleTo (button, iTween.Hash ("x", 0, "y", 0, "time", 0.25f, "easetype", iTween.EaseType.linear));
	}
}
