// Stand-in for the Google +1 buttons plug-in: no buttons are drawn; it keeps whether they show.
using UnityEngine;

public class PlusButtonsAPIExample : MonoBehaviour
{
	public static PlusButtonsAPIExample mee;
	public bool showing;

	void Awake ()
	{
		mee = this;
	}

	public void ShoweButtons ()
	{
		showing = true;
	}

	public void HideButtons ()
	{
		showing = false;
	}
}
