/*
 * Runs the in-game interface: a minutes and seconds timer drawn with atlas labels, and popups
 * shown through a screen manager created on first need. The manager's item array is read at fixed
 * slots for the pause button, pause popup, game over, options, save-me and buy screens. `mbPause`
 * gates the timer. The stored `AndroidScreenNo` value picks what the Escape key does. Pause,
 * resume, restart, home and save-me actions are passed down to `GameHandlerScript`.
 */
using UnityEngine;

public class GameMenuScript : MonoBehaviour {
	public GameObject _goScreenManagerPrefab;
	public GameObject _goSpriteManagerNumberStrip;
	public GameObject _goGameHandler;
	public GameObject _goInAppHandler;
	
	/// <summary>
	/// Made by `LoadOptions`, `LoadShop` or `LoadPauseBtn` and then reused. Slots used: 0 pause
	/// button, 1 pause popup, 2 game over, 3 options, 4 save-me, 5 buy.
	/// </summary>
	GameObject mgoScreenManager;
	
	CLabelAtlas mlblTimeMinute;
	CLabelAtlas mlblTimeSeconds;
	/// <summary>
	/// Seconds build up as a float and roll into minutes in `SetTime`. `miTotalTime` is their
	/// combined whole-second count, used for the best time.
	/// </summary>
	float mfTimeSeconds;
	float mfTimeMinutes;
	int miTotalTime;

	/// <summary>
	/// Last value read from `AndroidScreenNo`, which selects the Escape key action.
	/// </summary>
	int AndroidBackIndex = 0;
	public AudioClip _audPopUp;
	
	public AudioClip _audOwl1;
	public AudioClip _audOwl2;
	
	bool mbPause = true;
	// Use this for initialization
	void Start () {
	}
	
	public void Load(){
		LoadLabel();
	}
	
	public void LoadOptions() {
		DataHandlerScript.SetData("AndroidScreenNo",2);
		mbPause = true;
		// Both branches load the options screen and give slot 3 this menu; only the first creates
		// the manager.
		if(mgoScreenManager == null){
			mgoScreenManager = (GameObject)GameObject.Instantiate(_goScreenManagerPrefab,
				_goScreenManagerPrefab.transform.position, 
				_goScreenManagerPrefab.transform.rotation);
			mgoScreenManager.GetComponent<ScreenManager>().LoadScreen("OptionScreen");
			mgoScreenManager.GetComponent<ScreenManager>()._GUIItmManagerArr[3].GetComponent<OptionsPop>()._goGameMenu = this.gameObject;
		}else{
			mgoScreenManager.GetComponent<ScreenManager>().LoadScreen("OptionScreen");
			mgoScreenManager.GetComponent<ScreenManager>()._GUIItmManagerArr[3].GetComponent<OptionsPop>()._goGameMenu = this.gameObject;
		}
	}
	
	public void LoadShop() {
		mbPause = true;
		if(mgoScreenManager == null){
			mgoScreenManager = (GameObject)GameObject.Instantiate(_goScreenManagerPrefab,
				_goScreenManagerPrefab.transform.position, 
				_goScreenManagerPrefab.transform.rotation);
			mgoScreenManager.GetComponent<ScreenManager>().LoadScreen("BuyPopUp");
			mgoScreenManager.GetComponent<ScreenManager>()._GUIItmManagerArr[5].GetComponent<BuyPopUp>()._goGameMenu = this.gameObject;
		}else{
			mgoScreenManager.GetComponent<ScreenManager>().LoadScreen("BuyPopUp");
			mgoScreenManager.GetComponent<ScreenManager>()._GUIItmManagerArr[5].GetComponent<BuyPopUp>()._goGameMenu = this.gameObject;
		}
		// Records that the buy screen opened from the main menu. `OnBuyPopUp` sets this back to 0.
		DataHandlerScript.SetData("BuyOnMainMenu",1);
	}
	
	public void LoadTimer() {
		mbPause = false;
		LoadPauseBtn();
	}
	
	public void BeforeTimer() {
		mbPause = true;	
		// Also closes the manager, but only while its current screen index is 0.
		if(mgoScreenManager != null && mgoScreenManager.GetComponent<ScreenManager>().GetCurrentScreenIndex() == 0){
			mgoScreenManager.GetComponent<ScreenManager>().closeScreenManager();
		}
	}
	
	void LoadLabel() {
		// Labels from an earlier run are destroyed first, so repeated loads leave a single pair.
		if(mlblTimeMinute)
		{
			mlblTimeMinute.destroyLabel();
			Destroy(mlblTimeMinute.gameObject);	
		}
		
		if(mlblTimeSeconds)
		{
			mlblTimeSeconds.destroyLabel();
			Destroy(mlblTimeSeconds.gameObject);	
		}
		
		mfTimeMinutes = 0;
		mfTimeSeconds = 0;
		// The timer counts from here, so it also covers the controller's 3 second start delay.
		mbPause	= false;
		mlblTimeMinute = CLabelAtlas.create("", _goSpriteManagerNumberStrip.GetComponent<LinkedSpriteManager>(), _goSpriteManagerNumberStrip.GetComponent<SpriteAtlasDataHandler>(),"white_numberstrip.png", 2 ,CLabelAtlas.LabelTextAlignment.left);
		// Minutes and seconds sit on the same row, with seconds to the right of minutes.
		mlblTimeMinute.setPosition(new Vector3(-0.51f,-4.6f,-3.1f));
		mlblTimeMinute.setScale(new Vector2(0.2f, 0.3f));
		mlblTimeMinute.setString("00");
		
		mlblTimeSeconds = CLabelAtlas.create("", _goSpriteManagerNumberStrip.GetComponent<LinkedSpriteManager>(), _goSpriteManagerNumberStrip.GetComponent<SpriteAtlasDataHandler>(),"black_numberstrip.png", 2 ,CLabelAtlas.LabelTextAlignment.left);
		mlblTimeSeconds.setPosition(new Vector3(0.03f,-4.6f,-3.1f));
		mlblTimeSeconds.setScale(new Vector2(0.2f, 0.3f));
		mlblTimeSeconds.setString("00");
	}
	
	void Unload(){
		if(mlblTimeMinute)
		{
			mlblTimeMinute.destroyLabel();
			Destroy(mlblTimeMinute.gameObject);	
		}
		
		if(mlblTimeSeconds)
		{
			mlblTimeSeconds.destroyLabel();
			Destroy(mlblTimeSeconds.gameObject);	
		}
		
		mfTimeMinutes = 0;
		mfTimeSeconds = 0;
	}
	
	void OnApplicationPause(bool pauseStatus)
	{
	}
	
	// Update is called once per frame
	void Update () {
		if(!mbPause){
			// Adding `Time.deltaTime` each frame ties the count to real elapsed time.
			mfTimeSeconds += Time.deltaTime;
			SetTime();	
		}
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Written elsewhere as 0 on the main menu and 2 on options. Handled cases store −1,
			// which falls to `default` so a repeated press does nothing.
			AndroidBackIndex = DataHandlerScript.GetDataInt("AndroidScreenNo");
			
			Debug.Log("android---- "+AndroidBackIndex);
			switch(AndroidBackIndex)	
			{
				// Main menu: asks the platform layer to close the game.
				case 0:
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.REQ_CLOSE_GAME, string.Empty, null);
					break;
				case 1:
					// In play: shows the pause popup and pauses the player and controller.
					DataHandlerScript.SetData("AndroidScreenNo",-1);
					if(mgoScreenManager != null){
						mgoScreenManager.GetComponent<ScreenManager>().LoadScreen("PausePop");
						PausePopUp();
					}else{
						mgoScreenManager.GetComponent<ScreenManager>()._GUIItmManagerArr[0].GetComponent<PauseBtnScript>().onPauseBtnClick();
					}
					break;
				case 2:
					DataHandlerScript.SetData("AndroidScreenNo",-1);
					// Options: reloads the gameplay scene.
					Application.LoadLevel("GameplayScene");
					break;
				case 4:
					break;
				case 6:
					break;
				case 7:
					// The save-me and buy screens close through their own handlers, and only if
					// the manager exists.
					if(mgoScreenManager != null){
						mgoScreenManager.GetComponent<ScreenManager>()._GUIItmManagerArr[4].GetComponent<SaveMeScript>().OnCloseBtnClick();
					}
					break;
				case 8:
					if(mgoScreenManager != null){
						mgoScreenManager.GetComponent<ScreenManager>()._GUIItmManagerArr[5].GetComponent<BuyPopUp>().OnCloseBtnClick();
					}
					break;
				default:
					break;
			}
		}
	}
	
	public void LoadPauseBtn(){
		mbPause = false;
		// Created only once; its slot 0 pause button is wired back to this menu.
		if(mgoScreenManager == null){
			mgoScreenManager = (GameObject)GameObject.Instantiate(_goScreenManagerPrefab,
				_goScreenManagerPrefab.transform.position, 
				_goScreenManagerPrefab.transform.rotation);
			mgoScreenManager.GetComponent<ScreenManager>()._GUIItmManagerArr[0].GetComponent<PauseBtnScript>()._goGameMenu = this.gameObject;
		}
	}
	
	public void PausePopUp(){
		// A stored `Sfx` value of 0, including unset, means sound on; the popup sound plays only
		// then.
		if(DataHandlerScript.GetDataInt("Sfx") == 0)
		{
			AudioSource.PlayClipAtPoint(_audPopUp, new Vector3(0,0,0));
		}
		
		mbPause = true;
		mgoScreenManager.GetComponent<ScreenManager>()._GUIItmManagerArr[1].GetComponent<PausePopUpScript>()._goGameMenu = this.gameObject;
		_goGameHandler.GetComponent<GameHandlerScript>().OnPauseBtnClick();
	}
	
	public void OnSaveMe(){		
		if(DataHandlerScript.GetDataInt("Sfx") == 0)
		{
			AudioSource.PlayClipAtPoint(_audPopUp, new Vector3(0,0,0));
		}
		mbPause = true;
		// The run is paused before the save-me popup in slot 4 is shown.
		_goGameHandler.GetComponent<GameHandlerScript>().OnPauseBtnClick();
		
		mgoScreenManager.GetComponent<ScreenManager>().LoadScreen("SaveMePop");
		mgoScreenManager.GetComponent<ScreenManager>()._GUIItmManagerArr[4].GetComponent<SaveMeScript>()._goGameMenu = this.gameObject;
	}
	
	public void OnBuyPopUp() {
		mgoScreenManager.GetComponent<ScreenManager>()._GUIItmManagerArr[5].GetComponent<BuyPopUp>()._goGameMenu = this.gameObject;
		DataHandlerScript.SetData("BuyOnMainMenu",0);
	}
	
	public void OnSaveMeBtnClick(){
		mbPause = false;
		_goGameHandler.GetComponent<GameHandlerScript>().OnSaveMeClick();
	}
	
	public void OnSaveMeClose(){
		_goGameHandler.GetComponent<GameHandlerScript>().OnSaveMeClose();
	}
	
	public void OnGameOver(){
		// Updated only on a strictly higher time. The text is built from the labels, e.g. 65
		// seconds gives "01" and "05", stored as "01:05".
		if(DataHandlerScript.GetDataInt("BestTime") < miTotalTime)
		{
			DataHandlerScript.SetData("BestTime",miTotalTime);
			DataHandlerScript.SetData("BestTimeTxt",mlblTimeMinute.mString+":"+mlblTimeSeconds.mString);
		}
		
		// The score is sent as "1_" followed by total seconds, e.g. "1_65".
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.REQ_LOG_SCORE, "1_"+miTotalTime, null);
		DataHandlerScript.SetData("CurrentTimeMinutes",mlblTimeMinute.mString);
		DataHandlerScript.SetData("CurrentTimeSeconds",mlblTimeSeconds.mString);
		
		// The labels are blanked only after their text has been stored.
		mlblTimeSeconds.setString("");
		mlblTimeMinute.setString("");
		
		mbPause = true;
		_goGameHandler.GetComponent<GameHandlerScript>().OnPauseBtnClick();
		mgoScreenManager.GetComponent<ScreenManager>().LoadScreen("GameOverPopUp");
		mgoScreenManager.GetComponent<ScreenManager>()._GUIItmManagerArr[2].GetComponent<GameOverPop>()._goGameMenu = this.gameObject;
		
		if(DataHandlerScript.GetDataInt("Sfx") == 0)
		{
			AudioSource.PlayClipAtPoint(_audPopUp, new Vector3(0,0,0));
		}
	}
	
	public void OnResumeBtnClick(){
		mbPause = false;
		_goGameHandler.GetComponent<GameHandlerScript>().OnResumeBtnClick();
	}
	
	public void OnRestartBtnClick(){
		// Old labels are destroyed, the pause button is ensured, and new labels start at 00:00
		// before the handler rebuilds player and controller.
		Unload();
		LoadPauseBtn();
		LoadLabel();
		
		_goGameHandler.GetComponent<GameHandlerScript>().OnRestartBtnClick();
	}
	
	public void onHomeBtnClick(){
		if(DataHandlerScript.GetDataInt("Sfx") == 0)
		{
			AudioSource.PlayClipAtPoint(_audPopUp, new Vector3(0,0,0));
		}
		Unload();
		_goGameHandler.GetComponent<GameHandlerScript>().onHomeBtnClick();
	}
	
	public void SetTime(){
		// Truncates: 59.98 plus a 0.03 frame gives 60.01, so the count becomes 60, seconds reset
		// to 0 (dropping the fraction), and minutes rise by one.
		int temp = (int)mfTimeSeconds;
		if(temp == 60){
			mfTimeSeconds = 0;
			temp = 0;
			mfTimeMinutes+=1;
		}
		
			// A leading zero keeps both labels two digits wide while values stay under 10.
			if(temp < 10){
				mlblTimeSeconds.setString("0"+temp.ToString());
			}else{
				mlblTimeSeconds.setString(temp.ToString());
			}
			
			temp = (int)mfTimeMinutes;
			
			if(temp < 10){
				mlblTimeMinute.setString("0"+temp.ToString());
			}else{
				mlblTimeMinute.setString(temp.ToString());
			}
			
		// For example, 2 minutes and 5.7 seconds gives 125.
		miTotalTime = (int)((mfTimeMinutes*60) + mfTimeSeconds);	
	}
}
