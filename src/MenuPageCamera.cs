/*
 * Moves the camera to the x of a view and fades the overlay image to opaque. Start shows view 0,
 * then after _IntroTime seconds (2 by default) calls MenuPageHandler.Instance.setToMenuPage, so
 * that instance must exist by then.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuPageCamera : MonoBehaviour
{
	public float[] _ViewsX;
	public Image _FadeImage;
	public float _IntroTime = 2f;

	void Start ()
	{
		ChangeCamera (0);
		Invoke ("OnIntroComplete", _IntroTime);
	}

	void OnIntroComplete ()
	{
		MenuPageHandler.Instance.setToMenuPage ();
	}

	public void ChangeCamera (int _view)
	{
		iTween.MoveTo (gameObject, iTween.Hash ("x", _ViewsX [_view], "islocal", true, "time", 0.5f));
	}

	public void FadeToLoading ()
	{
		iTween.FadeTo (_FadeImage.gameObject, iTween.Hash ("alpha", 1f, "time", 0.5f));
	}
}
