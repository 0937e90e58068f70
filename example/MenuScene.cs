// The start: does Unity's part for the menu scene and no more. It creates the scene's objects,
// runs the engine loop through the intro, then passes each typed button name to the menu.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class MenuScene
{
	/// <summary>
	/// Creates a named GameObject holding one new component of type T; AddComponent runs the
	/// component's Awake and OnEnable at once, so static instances such as SoundController.Instance
	/// are set when this returns.
	/// </summary>
	static T Add<T> (string name) where T : Component, new()
	{
		return new GameObject (name).AddComponent<T> ();
	}

	/// <summary>
	/// Builds a page whose Canvas starts enabled only if shown is true, with one button object for
	/// ButtonAnims to scale.
	/// </summary>
	static ButtonAnims Page (string name, bool shown)
	{
		ButtonAnims page = Add<ButtonAnims> (name);
		page.gameObject.AddComponent<Canvas> ().enabled = shown;
		page._Buttons = new GameObject[] { new GameObject (name + "Button") };
		return page;
	}

	/// <summary>
	/// Index 0 is the Off sprite and index 1 the On sprite; the tests compare each button's sprite
	/// with these two entries.
	/// </summary>
	static Sprite[] Sprites (string name)
	{
		return new Sprite[] { new Sprite { name = name + "Off" }, new Sprite { name = name + "On" } };
	}

	/// <summary>
	/// Writes a non-public instance field of MenuPageHandler by reflection; if no field has that
	/// name, GetField returns null and SetValue throws.
	/// </summary>
	static void SetSerialized (MenuPageHandler menu, string field, object value)
	{
		typeof (MenuPageHandler).GetField (field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue (menu, value);
	}

	public static MenuPageHandler Load ()
	{
		// Clearing first disables the previous load's behaviours; without it a second Load would
		// leave the old InAppPurchaseManager subscribed, and a paid purchase would add coins
		// twice.
		Engine.Clear ();
		Add<GSConfig> ("GSConfig");
		Add<SoundController> ("SoundController")._ClickSound = Add<AudioSource> ("ClickSound");
		Add<ExternalInterfaceHandler> ("ExternalInterfaceHandler");
		Add<gameConfigs> ("gameConfigs");
		Add<InAppPurchaseManager> ("InAppPurchaseManager");
		Add<FBLoginButton> ("FBLoginButton");
		Add<PlusButtonsAPIExample> ("PlusButtons");

		MenuPageCamera camera = Add<MenuPageCamera> ("Main Camera");
		// Camera x for each view: ChangeCamera(0) moves to 0 and ChangeCamera(1) to 1280.
		camera._ViewsX = new float[] { 0, 1280 };
		camera._FadeImage = Add<Image> ("FadeImage");
		// Starts as transparent black; FadeToLoading raises its alpha to 1.
		camera._FadeImage.color = new Color (0, 0, 0, 0);

		MenuPageHandler menu = Add<MenuPageHandler> ("MenuPageHandler");
		menu._cameraScr = camera;
		menu._NoAdsBtn = Add<Image> ("NoAds");
		SetSerialized (menu, "_SettingsBG", Add<Image> ("SettingsBG"));
		SetSerialized (menu, "_PromoButton", Add<Image> ("Promo"));
		menu._MenuPage = Page ("MenuPage", true);
		menu._SettingsPage = Page ("SettingsPage", false);
		menu._StorePage = Page ("StorePage", true);
		menu._ExitPopUp = Page ("ExitPopUp", false);
		menu._UpdatePage = Page ("UpdatePage", true);
		// The update page starts inactive; it is expected to be shown only when the store version
		// is newer.
		menu._UpdatePage.gameObject.SetActive (false);
		menu._SoundBtn = Add<Image> ("Sounds");
		menu._SoundSpr = Sprites ("Sounds");
		menu._GPGSSignInBtn = Add<Image> ("SignIn");
		menu._GPGSSpr = Sprites ("SignIn");
		menu.contentViewer = new GameObject ("ContentViewer");
		menu.prev_btn = new GameObject ("PrevStore");
		menu.Next_btn = new GameObject ("NextStore");

		// Ten seconds cover the camera's two-second intro Invoke and anything it schedules in that
		// window, so Load returns after setToMenuPage has run.
		Engine.Run (10f);
		return menu;
	}

	static void Main ()
	{
		MenuPageHandler menu = Load ();
		Console.WriteLine ("Menu state: " + GlobalVariables.mMenuState + ". Type button names, one a line.");
		string line;
		// ReadLine gives null at end of input, which ends the loop; each trimmed line gets two
		// seconds of engine time before the state is printed.
		while ((line = Console.ReadLine ()) != null) {
			menu.OnButtonClick (line.Trim ());
			Engine.Run (2f);
			Console.WriteLine ("Menu state: " + GlobalVariables.mMenuState);
		}
	}
}
