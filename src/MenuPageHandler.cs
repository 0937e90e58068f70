using UnityEngine;
using UnityEngine.UI;
using Prime31;
using System.Text;
using UnityEngine.Advertisements;

public class MenuPageHandler : MonoBehaviour
{
	public static MenuPageHandler Instance = null;
	public Image _NoAdsBtn;

	[SerializeField]
	private Image _SettingsBG;
	[SerializeField]
	private Image _PromoButton;
	public MenuPageCamera _cameraScr;

	public ButtonAnims _MenuPage;
	public ButtonAnims _SettingsPage;
	public ButtonAnims _StorePage;
	public ButtonAnims _ExitPopUp;
	public ButtonAnims _UpdatePage;

	public Image _SoundBtn;
	public Sprite[] _SoundSpr;

	public Image _GPGSSignInBtn;
	public Sprite[] _GPGSSpr;

	public GameObject contentViewer;	
	public GameObject prev_btn;
	public GameObject Next_btn;

	
	eMENU_STATE _state = eMENU_STATE.LevelSelection;

	public bool IsDeleteAll=false;

	bool isCreditsVisible;
	public static bool IntrainUnlockShare; 
	void Awake ()
	{
		Instance = this;
		IntrainUnlockShare=false;
	}

	void OnEnable()
	{
		GPGManager.snapshotListUserSelectedSnapshotEvent += snapshotListUserSelectedSnapshotEvent;
		GPGManager.snapshotListUserRequestedNewSnapshotEvent += snapshotListUserRequestedNewSnapshotEvent;
		GPGManager.loadSnapshotSucceededEvent += loadSnapshotSucceededEvent;
	}
	void OnDisable()
	{
		GPGManager.snapshotListUserSelectedSnapshotEvent -= snapshotListUserSelectedSnapshotEvent;
		GPGManager.snapshotListUserRequestedNewSnapshotEvent -= snapshotListUserRequestedNewSnapshotEvent;
		GPGManager.loadSnapshotSucceededEvent -= loadSnapshotSucceededEvent;
	}
	void snapshotListUserSelectedSnapshotEvent(GPGSnapshotMetadata metadata)
	{
		Debug.Log("gamesaved snapshotListUserSelectedSnapshotEvent");
		Utils.logObject(metadata);
		
		Debug.Log("selected snapshot=" + metadata.name + " Loading..");
		PlayGameServices.loadSnapshot(metadata.name);
	}
	
	
	void snapshotListUserRequestedNewSnapshotEvent()
	{
		Debug.Log("gamesaved snapshotListUserRequestedNewSnapshotEvent");
	}


	void loadSnapshotSucceededEvent( GPGSnapshot snapshot )
	{
		Debug.Log("gamesaved loadSnapshotSucceededEvent");
		Utils.logObject(snapshot);
		
		var stringData = Encoding.UTF8.GetString( snapshot.snapshotData );
		Utils.logObject("saved games converted Data=" + stringData );

		string[] splitarray = stringData.Split(new char[] { '_' });
		if(splitarray.Length>3)
		{
			int totalunlevel = int.Parse(splitarray[0]);
			int totalcoins = int.Parse(splitarray[1]);
			int totaltrains = int.Parse(splitarray[2]);
			string starstring = splitarray[3];
			string newstring = string.Empty;
			
			Debug.Log("saved games :" + totalunlevel + " ," + totalcoins + " , " + totaltrains + " , " + starstring);
			
			if(totalunlevel > PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels, 1))
			{
				PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, totalunlevel);
			}
			if(totalcoins > PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable, 1))
			{
				PlayerPrefs.SetInt(GlobalVariables.sTotalCoinsAvaliable, totalcoins);
			}
			if(totaltrains > PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked, 1))
			{
				PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, totaltrains);
			}
			
			for(int i=0;i<starstring.Length;i++)
			{
				newstring = newstring + int.Parse(starstring.Substring(i,1)); 
				PlayerPrefs.SetInt(GlobalVariables.sStarsGainedInEachLevel+i, int.Parse(newstring.Substring(i)));
			}

			Debug.Log("saved games: a :" + PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels, 1) + " ," + totalcoins + " , " + totaltrains + " , " + starstring);

			gameConfigs.mee.jarToast("Congratulations..! game Progress restored..Continue playing Train Simulator 2018");
		}

	}

	// Use this for initialization
	void Start ()
	{
		if (!Advertisement.isInitialized) 
		{
			#if UNITY_ANDROID
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
			#endif
		}


		DisableGameobject (_StorePage.gameObject.GetComponent<Canvas> ());

		CheckForRemoveAdsButtonVisibility ();



		isCreditsVisible = false;
		GlobalVariables.iNextLevelToUnlock = PlayerPrefs.GetInt ("TotalLevelsToUnlock", GlobalVariables.iNextLevelToUnlock);
		
		
		Instance = this;
		
		GlobalVariables.mMenuState = eMENU_STATE.InititalAniamtion;
		GlobalVariables.mCurrentScene = eCURRENT_SCENE.Menu;
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.ShowPopUpAds, string.Empty, null, eACHIEVEMENTS_STATE.None, eADS_STATE.Menu);
		
		EnableGameobject (_MenuPage.gameObject.GetComponent<Canvas> ());
		
		onSoundButtonCheck ();

		Invoke ("runActionss", 4.5f);
		Invoke ("checksignindelay", 3f);

		if (PlusButtonsAPIExample.mee != null) {
			PlusButtonsAPIExample.mee.ShoweButtons ();
		}
	}

	void Update()
	{

	}

	void runActionss()
	{
		if (!PlayerPrefs.HasKey ("PlayingForFirstTime")) {

			if(!PlayGameServices.isSignedIn())
			PlayGameServices.authenticate ();

			PlayerPrefs.SetInt ("PlayingForFirstTime", 1);
		}

		if(FBMainMenu.IsInternetON)
		if (PlusButtonsAPIExample.mee != null) {
			PlusButtonsAPIExample.mee.ShoweButtons ();
		}
	}
	
	private void EnableGameobject (Canvas _currentCanvas)
	{
		_currentCanvas.enabled = true;
	}
	
	private void DisableGameobject (Canvas _currentCanvas)
	{
		_currentCanvas.enabled = false;
	}
	
	public void OnButtonClick (string _btnName)
	{

		if (GlobalVariables.mMenuState == eMENU_STATE.Menu) {
			if (_btnName == "Play") 
			{
				print("MenuPlay");
				SoundController.Instance.OnButtonClick ();	
				GlobalVariables.mCurrentScene = eCURRENT_SCENE.GamePlay;
					

				_cameraScr.FadeToLoading ();
				Invoke ("OnPlayClick", 0.5f);
				
				if (PlusButtonsAPIExample.mee != null) {
					PlusButtonsAPIExample.mee.HideButtons ();
				}
			}
			
			else if (_btnName == "Settings") {
				SoundController.Instance.OnButtonClick ();	
				isCreditsVisible = false;
				ResetBasedOnCreditsVisibility ();
				GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
				Invoke ("OnSettingsClick", 0.25f);
				EffectsOnSettingsClick ();
				
				
				
			} else if (_btnName == "Store") {
				SoundController.Instance.OnButtonClick ();	
				
				OnStoreClick ();
				
				
			} else if (_btnName == "MoreGames") {
				SoundController.Instance.OnButtonClick ();	
				Application.OpenURL ("market://search?q=pub : Sample Studio");
				
				
			} else if (_btnName == "RemoveAds") {
				SoundController.Instance.OnButtonClick ();	
				GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [6]);
				OnRemoveAdsClick ();
				
				
				
			} else if (_btnName == "SignIn") {
				SoundController.Instance.OnButtonClick ();	
				
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.SignIn, string.Empty, CallBackFromInterfaceHandler);
				
				OnSignInClick ();
				
				
				
			} else if (_btnName == "Leaderboard") {
				SoundController.Instance.OnButtonClick ();	
				
				OnLeaderBoardClick ();
				
				
			} else if (_btnName == "Achievement") {
				SoundController.Instance.OnButtonClick ();	
				
				OnAchievementsClick ();
				
				
			} else if (_btnName == "NoAds") {
				SoundController.Instance.OnButtonClick ();	
				GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [6]);
				
				
			} 
			else if (_btnName == "share_btn") {
				SoundController.Instance.OnButtonClick ();	
				FBLoginButton.Obj.extClick ("shareOnly");
			} else if (_btnName == "savegame") {
				Debug.Log ("savegame ...");
				SoundController.Instance.OnButtonClick ();	
				
				OnSaveGameClick ();
				
				
			}
			
		} else if(GlobalVariables.mMenuState == eMENU_STATE.updatepop)
		{
			if (_btnName == "update_btn") {
				
				SoundController.Instance.OnButtonClick ();	
				_state = eMENU_STATE.Menu;
				Invoke ("ChangeState", 0.5f);
				Application.OpenURL ("market://details?id=com.mellelix.indianhilltraindriving");
				_UpdatePage.gameObject.SetActive(false);
			}
			
			if (_btnName == "update_close") {


				_state = eMENU_STATE.Menu;
				Invoke ("ChangeState", 0.5f);
				SoundController.Instance.OnButtonClick ();	
				_UpdatePage.gameObject.SetActive(false);
			}
			
		}else if (GlobalVariables.mMenuState == eMENU_STATE.Settings) {
			if (_btnName == "Menu" || _btnName == "UnityBackButton") {
				
				SoundController.Instance.OnButtonClick ();	
				isCreditsVisible = false;
				ResetBasedOnCreditsVisibility ();
				GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
				Invoke ("OnCloseSettings", 0.25f);
			} else if (_btnName == "Credits") {
				SoundController.Instance.OnButtonClick ();	
				GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
				Invoke ("OnCreditsButtonClick", 0.25f);
			} else if (_btnName == "Promo") {
				SoundController.Instance.OnButtonClick ();	
				
				OnPromoCodeClick ();
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.PromoCode, string.Empty, CallBackFromInterfaceHandler);
			} else if (_btnName == "MoreGames") {
				SoundController.Instance.OnButtonClick ();	
				Application.OpenURL ("market://search?q=pub : Sample Studio");
				
			} else if (_btnName == "Sounds") {
				SoundController.Instance.OnButtonClick ();	
				
				SoundController.Instance.ChangeSoundState ();
				
				onSoundButtonCheck ();
			}
		} else if (GlobalVariables.mMenuState == eMENU_STATE.Store) {

			
			if (_btnName == "Close"|| _btnName == "UnityBackButton") {
				SoundController.Instance.OnButtonClick ();	
				OnStoreCloseClick ();
			} else if (_btnName == "NextStore") {
				SoundController.Instance.OnButtonClick ();	
				
				iTween.MoveTo (contentViewer.gameObject, iTween.Hash ("x", -732, "islocal", true));
				prev_btn.SetActive (true);
				Next_btn.SetActive (false);
				
				
			} else if (_btnName == "PrevStore") {
				SoundController.Instance.OnButtonClick ();	
				iTween.MoveTo (contentViewer.gameObject, iTween.Hash ("x", 254, "islocal", true));
				Next_btn.SetActive (true);
				prev_btn.SetActive (false);
				
				
			} else if (_btnName == "Buy1") {
				SoundController.Instance.OnButtonClick ();	
				
				GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [0]);
				
				
			} else if (_btnName == "Buy2") {
				SoundController.Instance.OnButtonClick ();	
				GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [1]);
				
				
			} else if (_btnName == "Buy3") {
				SoundController.Instance.OnButtonClick ();	
				GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [2]);
			} else if (_btnName == "Buy4") {
				SoundController.Instance.OnButtonClick ();	
				GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [3]);
				
				
			} else if (_btnName == "Buy5") {
				SoundController.Instance.OnButtonClick ();	
				GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [4]);
				
				
			} else if (_btnName == "Buy6") {
				SoundController.Instance.OnButtonClick ();	
				GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [5]);
				
				
			} else if (_btnName == "NoAds") {
				SoundController.Instance.OnButtonClick ();	
				GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [6]);
				
				
			} else if (_btnName == "UnlockAllLevels") {
				SoundController.Instance.OnButtonClick ();	
				GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [7]);
				
				
			} else if (_btnName == "UnlockAllTrains") {
				SoundController.Instance.OnButtonClick ();	
				GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [8]);
				
				
			} else if (_btnName == "UnlockAllLevelsAndTrains") {
				SoundController.Instance.OnButtonClick ();	
				GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [9]);
				
				
			}
		}
	}
	public void CallBackFromInterfaceHandler(eBUTTON_CALL_STATE _state, string _status)
	{
	}

	


	private void OnPlayClick ()
	{
		GlobalVariables.sSceneToBeLoaded="TrainSelection";
		Application.LoadLevel ("LoadingScene");
	}
	
	private void OnSettingsClick ()
	{
		GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
		
		_MenuPage.ReverseAll ();
		
		Invoke ("CallSettingsAfterDelay", 0.25f);
		
	}
	
	private void OnSoundClick ()
	{
	}
	
	private void CheckForRemoveAdsButtonVisibility ()
	{
		if(PlayerPrefs.GetString("NoAdsPurchase") == "Success")
		{
			_NoAdsBtn.enabled = false;
			
		}
	}
	
	private void CallSettingsAfterDelay ()
	{
		EnableGameobject (_SettingsPage.gameObject.GetComponent<Canvas> ());
		DisableGameobject (_MenuPage.gameObject.GetComponent<Canvas> ());
		_state = eMENU_STATE.Settings;
		
		_cameraScr.ChangeCamera (1);
		_SettingsPage.CallAllAnims ();		
		
		Invoke ("ChangeState", 0.5f);
	}
	
	private void ChangeState ()
	{
		GlobalVariables.mMenuState = _state;
	}
	private void OnCloseSettings ()
	{
		GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
		
		OnCloseSettingsEffect ();
		_SettingsPage.ReverseAll ();
		Invoke ("CallMenuAfterDelay", 0.25f);
	}
	
	private void CallMenuAfterDelay ()
	{
		EnableGameobject (_MenuPage.gameObject.GetComponent<Canvas> ());
		DisableGameobject (_SettingsPage.gameObject.GetComponent<Canvas> ());
		DisableGameobject (_StorePage.gameObject.GetComponent<Canvas> ());
		_state = eMENU_STATE.Menu;
		
		_cameraScr.ChangeCamera (0);
		_MenuPage.CallAllAnims ();
		
		Invoke ("ChangeState", 0.5f);
	}
	
	private void OnStoreClick ()
	{
		GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
		
		_MenuPage.ReverseAll ();
		
		Invoke ("CallStoreAfterCDelay", 0.25f);
	}
	
	private void CallStoreAfterCDelay ()
	{
		EnableGameobject (_StorePage.gameObject.GetComponent<Canvas> ());
		DisableGameobject (_MenuPage.gameObject.GetComponent<Canvas> ());
		_state = eMENU_STATE.Store;
		
		_cameraScr.ChangeCamera (1);
		_StorePage.CallAllAnims ();
		
		Invoke ("ChangeState", 0.5f);
		if(Next_btn.activeInHierarchy)
		{
			prev_btn.SetActive(false);

		}
		
		
	}
	
	private void OnStoreCloseClick ()
	{
		GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
		
		_StorePage.ReverseAll ();
		
		Invoke ("CallMenuAfterDelay", 0.25f);
	}
	
	private void OnLeaderBoardClick ()
	{
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.ShowLeaderboard, string.Empty);

	}
	
	private void OnSignInClick ()
	{
		Invoke ("CheckSingInTexture", 1f);
	}
	
	public void ChangeSignInButtonBasedOnAuthentication ()
	{
		
		
	}
	
	private void OnAchievementsClick ()
	{
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.ShowAchievement, string.Empty);

		
	}
	
	private void OnSaveGameClick ()
	{
		
		Debug.Log ("Click savegame");
		GSConfig.ShowSavedGames ();
	}

	
	private void OnRemoveAdsClick ()
	{

		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.RemoveAds, string.Empty, CallBackFromInterfaceHandler);

	}
	
	private void OnShowExitPopUp ()
	{
		GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
		
		_MenuPage.ReverseAll();
		
		Invoke ("ShowExitPopUpAfterDelay", 0.25f);
		
	}
	
	private void ShowExitPopUpAfterDelay ()
	{
		_state = eMENU_STATE.ExitPopUp;
		
		Invoke ("ChangeState", 0.5f);
		
		_ExitPopUp.CallAllAnims();
	}
	
	private void ExitCloseClick ()
	{
		Debug.Log ("aaeclick");
		GlobalVariables.mMenuState = eMENU_STATE.LevelSelection;
		
		_ExitPopUp.ReverseAll ();
		
		Invoke ("CallMenuAfterDelay", 0.25f);
	}
	
	private void OnExitClick ()
	{

		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.Exit, string.Empty);

	}
	
	private void OnCreditsButtonClick ()
	{
		isCreditsVisible = !isCreditsVisible;
		
		Invoke ("ResetBasedOnCreditsVisibility", 0.5f);
		
		OnCreditsShow ();
	}
	
	
	private void EffectsOnSettingsClick ()
	{
		iTween.FadeTo (_SettingsBG.gameObject, iTween.Hash ("alpha", 0.5f, "time", 0.5f, "delay", 0.3f, "easetype", iTween.EaseType.linear));	
		iTween.FadeTo (_PromoButton.gameObject, iTween.Hash ("alpha", 0.5f, "time", 0.5f, "delay", 0.3f, "easetype", iTween.EaseType.linear));
		
		Invoke ("MakeScale", 1f);
		
		
	}
	
	void MakeScale ()
	{
		iTween.ScaleTo (_PromoButton.gameObject, iTween.Hash ("x", 0.8f, "y", 0.8, "time", 0.5, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));	
		
	}
	
	private void OnCreditsShow ()
	{
		GlobalVariables.mMenuState = eMENU_STATE.Settings;
		
		if (isCreditsVisible == true) {
			iTween.FadeTo (_SettingsBG.gameObject, iTween.Hash ("alpha", 0.000f, "time", 0.5f, "delay", 0f, "easetype", iTween.EaseType.linear));	
			iTween.FadeTo (_PromoButton.gameObject, iTween.Hash ("alpha", 0.0f, "time", 0.5f, "delay", 0f, "easetype", iTween.EaseType.linear));	
			
		} else {
			iTween.FadeTo (_SettingsBG.gameObject, iTween.Hash ("alpha", 0.5f, "time", 0.5f, "delay", 0.2f, "easetype", iTween.EaseType.linear));	
			iTween.FadeTo (_PromoButton.gameObject, iTween.Hash ("alpha", 0.5f, "time", 0.5f, "delay", 0.2f, "easetype", iTween.EaseType.linear));	
			
		}
		
	}
	
	
	private void OnCloseSettingsEffect ()
	{
		iTween.FadeTo (_SettingsBG.gameObject, iTween.Hash ("alpha", 0.000f, "time", 0.5f, "delay", 0f, "easetype", iTween.EaseType.linear));	
		iTween.FadeTo (_PromoButton.gameObject, iTween.Hash ("alpha", 0.0f, "time", 0.5f, "delay", 0f, "easetype", iTween.EaseType.linear));	
	}
	
	private void ResetBasedOnCreditsVisibility ()
	{
		if (isCreditsVisible == true) {
			_SettingsBG.enabled = false;
			_PromoButton.enabled = false;
			
		} else {
			_SettingsBG.enabled = true;
			_PromoButton.enabled = true;
		}
	}
	
	private void OnPromoCodeClick ()
	{
		Debug.Log ("Promo Code Click");
	}
	
	
	private void onSoundButtonCheck ()
	{
		if (PlayerPrefs.GetInt (GlobalVariables.sSoundsString) == 1) {
			_SoundBtn.sprite = _SoundSpr [1];	
			
		} else {
			_SoundBtn.sprite = _SoundSpr [0];
		}
	}

	void checksignindelay()
	{
		Debug.Log(" is signined g "+GameConfigs2015.CSignIn);
		if (GameConfigs2015.CSignIn)
		{
			_GPGSSignInBtn.sprite = _GPGSSpr[1];
			
		} else {
			_GPGSSignInBtn.sprite = _GPGSSpr[0];
		}
		Invoke ("CheckSingInTexture", 5f);
	}

	public void changeTexturese()
	{
		Debug.Log ("coming from gc----");
		_GPGSSignInBtn.sprite = _GPGSSpr[0];
	}

	public void CheckSingInTexture()
	{
		Debug.Log (" Again check "+PlayGameServices.isSignedIn ());
		if (PlayGameServices.isSignedIn())
		{
			_GPGSSignInBtn.sprite = _GPGSSpr[1];
			
		} else {
			_GPGSSignInBtn.sprite = _GPGSSpr[0];
		}
	}


	public void setToMenuPage()
	{
		_MenuPage.CallAllAnims();	
		Invoke ("SetStateToMenu", 1.25f);
	}


	void SetStateToMenu()
	{
		_cameraScr.ChangeCamera (0);
		_state = eMENU_STATE.Menu;
		Invoke ("ChangeState", 0.5f);


		AndroidJavaClass ajc = new AndroidJavaClass ("com.example.passmsg.MainActivity");
		string version = ajc.CallStatic<string>("getVersionName");

		if(!PlayerPrefs.HasKey(GlobalVariables.TrainVersion))
		{
			PlayerPrefs.SetInt(GlobalVariables.TrainVersion,0);
		}

		
		if (gameConfigs.playStoreVersion != version) {
			_state = eMENU_STATE.updatepop;
			Invoke ("ChangeState", 0.5f);
			
			
			_UpdatePage.gameObject.SetActive(true);
			
			Invoke ("UpdateOpen", 0.5f);
			
			PlayerPrefs.SetInt(GlobalVariables.TrainVersion,1);
		}
	}

	void UpdateOpen()
	{
		_UpdatePage.CallAllAnims();
	}

}
