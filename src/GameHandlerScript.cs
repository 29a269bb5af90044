/*
 * Drives the top-level game flow. On start it checks the music and first-launch prefs and builds
 * the main menu from a player and a background controller. Play, options, shop, restart, home and
 * save-me each destroy and recreate those two objects in a fixed order. Pause and resume are
 * forwarded to both objects, and the game-over and save-me prompts are handed to `GameMenuScript`.
 */
using UnityEngine;

public class GameHandlerScript : MonoBehaviour {
	
	public GameObject _goBGControllerPrefab;
	public GameObject _goPlayerPrefab;
	public GameObject _goGameMenu;
	GameObject mBgController;
	GameObject mPlayer;
	
	// Use this for initialization
	void Start () 
	{
		// A stored `Music` value of 1 stops the main camera's audio. Any other value, including
		// unset 0, leaves it playing.
		if(DataHandlerScript.GetDataInt("Music") == 1)
		{
			Camera.mainCamera.audio.Stop();
		}
		
		//Check for the first applaunch, and set the LifeCount = 0		
		if(DataHandlerScript.GetDataInt("IsNotFirstLaunch")!=1)
		{
			// The life count is written twice: as a string and as an int, under two different
			// keys.
			DataHandlerScript.SetData("LifeCount", "0");
			DataHandlerScript.SetData("LifeCountInt",0);
			DataHandlerScript.SetData("IsNotFirstLaunch",1);
		}
		
		LoadMainMenu();
	}
	
	void OnApplicationQuit()
	{
		Debug.Log("===ApplicationQuit===");
		// Cleared on quit, so the next `LoadMainMenu` reads 0 and sets it back to 1.
		PlayerPrefs.SetInt("ApplicationStarted", 0);
	}
	
	public void LoadMainMenu(){
		// The flag is set just below, so the clear-notifications request is skipped only on the
		// very first menu load.
		if(PlayerPrefs.GetInt("IsNotFirstTimeLoading") == 1)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.REQ_CLEAR_NOTIFICATIONS, string.Empty, null);
		}
		PlayerPrefs.SetInt("IsNotFirstTimeLoading", 1);
		
		if(PlayerPrefs.GetInt("ApplicationStarted") == 0)
		{
			PlayerPrefs.SetInt("ApplicationStarted", 1);
		}
		
		// The player gets its handler reference before its own `LoadMainMenu` runs.
		mPlayer = (GameObject)GameObject.Instantiate(_goPlayerPrefab,
			_goPlayerPrefab.transform.position, 
			_goPlayerPrefab.transform.rotation);
		
		mPlayer.GetComponent<PlayerScript>()._goGameHandler = this.gameObject;
		mPlayer.GetComponent<PlayerScript>().LoadMainMenu();
		
		mBgController = (GameObject)GameObject.Instantiate(_goBGControllerPrefab,
			_goBGControllerPrefab.transform.position, 
			_goBGControllerPrefab.transform.rotation);
		
		// In menu mode the controller never unpauses, so `_goPlayer` is not read by its `Update`
		// here.
		mBgController.GetComponent<BGControllerScript>()._goPlayer = mPlayer;
		mBgController.GetComponent<BGControllerScript>().LoadMainMenu();
		
		// Screen number 0 makes Escape in `GameMenuScript` send the close-game request.
		DataHandlerScript.SetData("AndroidScreenNo",0);
		
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.REQ_SHARE_SCORE, string.Empty, null);
	}
	
	/// <summary>
	/// The timer labels are reset first, then a fresh player and controller are built.
	/// </summary>
	public void Load(){
		_goGameMenu.GetComponent<GameMenuScript>().Load();
		
		mPlayer = (GameObject)GameObject.Instantiate(_goPlayerPrefab,
			_goPlayerPrefab.transform.position, 
			_goPlayerPrefab.transform.rotation);
		
		mBgController = (GameObject)GameObject.Instantiate(_goBGControllerPrefab,
			_goBGControllerPrefab.transform.position, 
			_goBGControllerPrefab.transform.rotation);
		
		mBgController.GetComponent<BGControllerScript>().Load();
		// Assigned after `Load`; the controller's `Update` reads it only after `LoadGame` clears
		// `mbPause` 3 seconds later.
		mBgController.GetComponent<BGControllerScript>()._goPlayer =  mPlayer;
		mPlayer.GetComponent<PlayerScript>()._goGameHandler = this.gameObject;
		mPlayer.GetComponent<PlayerScript>().LoadGamePlay();
		
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.REQ_ANALYTICS, string.Empty, null);
	}
	
	/// <summary>
	/// Destroys only this handler's two objects. Callers first run the controller's `Unload` or
	/// restart so its layers and pattern manager go too.
	/// </summary>
	void Unload(){
		if(mPlayer != null){
			Destroy(mPlayer);
		}
		if(mBgController != null){
			Destroy(mBgController);
		}
	}
	
	public GameObject getPlayerObj(){
		return mPlayer;
	}

	public GameObject getBGControllerObj(){
		return mBgController;
	}
	
	public GameObject getGameMenuObj(){
		return _goGameMenu;
	}
	
	public GameObject getPatternManager(){
		return mBgController.GetComponent<BGControllerScript>().getPatternManager();
	}
	
	public void OnGameOver(){
		_goGameMenu.GetComponent<GameMenuScript>().OnGameOver();
	}
	
	public void OnSaveMe(){
		_goGameMenu.GetComponent<GameMenuScript>().OnSaveMe();
	}
	
	public void OnPauseBtnClick(){
		mPlayer.GetComponent<PlayerScript>().OnPauseBtnClick();
		mBgController.GetComponent<BGControllerScript>().OnPauseBtnClick();
	}
	
	public void OnResumeBtnClick(){
		mPlayer.GetComponent<PlayerScript>().OnResumeBtnClick();
		mBgController.GetComponent<BGControllerScript>().OnResumeBtnClick();
	}
	
	public void OnRestartBtnClick(){
		// Player and controller clean up their own children before `Unload` destroys them, and
		// only then does `Load` build a new run.
		mPlayer.GetComponent<PlayerScript>().OnRestartBtnClick();
		mBgController.GetComponent<BGControllerScript>().OnRestartBtnClick();
		Unload();
		Load();
	}
	
	public void onHomeBtnClick(){
		mPlayer.GetComponent<PlayerScript>().onHomeBtnClick();
		mBgController.GetComponent<BGControllerScript>().onHomeBtnClick();
		Unload();
		LoadMainMenu();
	}
	
	public void OnPlayBtnClick(){
		// The controller's layers are separate objects, so its `Unload` must run before the
		// controller itself is destroyed.
		mBgController.GetComponent<BGControllerScript>().Unload();
		Unload();
		Load();
	}
	
	public void OnOptionsBtnClick(){
		mBgController.GetComponent<BGControllerScript>().Unload();
		Unload();
		
		// The options screen gets a fresh paused menu background and no new player.
		mBgController = (GameObject)GameObject.Instantiate(_goBGControllerPrefab,
			_goBGControllerPrefab.transform.position, 
			_goBGControllerPrefab.transform.rotation);
		
		mBgController.GetComponent<BGControllerScript>().LoadMainMenu();
		
		_goGameMenu.GetComponent<GameMenuScript>().LoadOptions();
	}
	
	public void OnShopBtnClick(){
		mBgController.GetComponent<BGControllerScript>().Unload();
		Unload();
		
		mBgController = (GameObject)GameObject.Instantiate(_goBGControllerPrefab,
			_goBGControllerPrefab.transform.position, 
			_goBGControllerPrefab.transform.rotation);
		
		
		mBgController.GetComponent<BGControllerScript>().LoadMainMenu();
		_goGameMenu.GetComponent<GameMenuScript>().LoadShop();	
	}
	
	public void OnSaveMeClose(){
		// Declining save-me ends the run through the player's game-over handling.
		mPlayer.GetComponent<PlayerScript>().onGameOver();
	}
	
	public void OnSaveMeClick(){
		// The speed drops by a factor of 1.1 but never below 7.5: 11 becomes 10, while 7.5 / 1.1 ≈
		// 6.82 is raised back to 7.5.
		float fSpeed = mBgController.GetComponent<BGControllerScript>()._fSpeed;
		fSpeed /= 1.1f;
		if(fSpeed < 7.5f) fSpeed = 7.5f;
		
		// Tears down and rebuilds like a restart, but the run timer in GameMenuScript is not
		// reset, and the new controller goes on at the reduced speed.
		mPlayer.GetComponent<PlayerScript>().OnRestartBtnClick();
		mBgController.GetComponent<BGControllerScript>().OnRestartBtnClick();
		Unload();
		
		mPlayer = (GameObject)GameObject.Instantiate(_goPlayerPrefab,
			_goPlayerPrefab.transform.position, 
			_goPlayerPrefab.transform.rotation);
		
		mBgController = (GameObject)GameObject.Instantiate(_goBGControllerPrefab,
			_goBGControllerPrefab.transform.position, 
			_goBGControllerPrefab.transform.rotation);
		// Set before `Load`, so `Update` uses the reduced speed from the moment `LoadGame`
		// unpauses.
		mBgController.GetComponent<BGControllerScript>()._fSpeed = fSpeed;
		
		mBgController.GetComponent<BGControllerScript>().Load();
		mBgController.GetComponent<BGControllerScript>()._goPlayer =  mPlayer;
		mPlayer.GetComponent<PlayerScript>()._goGameHandler = this.gameObject;
		mPlayer.GetComponent<PlayerScript>().LoadGamePlay();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
