/*
 * Options pop-up that toggles the stored music and sound-effect settings, shows one button of each
 * pair to match, and offers Back, which reloads the gameplay scene after the exit animation, and
 * Credits.
 */
using UnityEngine;

public class OptionsPop : GUIItemsManager {
	public GameObject _goGameMenu;
	
	public delegate void callBackDelegate();
	public callBackDelegate callBack;
	bool mbMusicOn;
	bool mbMusicOff;
	bool mbSfxOn;
	bool mbSfxOff;

	public AudioClip _audPopUp;
	
	
	void Start () 
	{
		base.Init();
		setAsTabButton("BtnMusicOff");
		setAsTabButton("BtnMusicOn");
		setAsTabButton("BtnSfxOff");
		setAsTabButton("BtnSfxOn");
		SetMusicBtns();
	}

	/// <summary>
	/// "Music" 1 is written by BtnMusicOn, which stops the main camera's audio, and 0 by
	/// BtnMusicOff, which plays it; "Sfx" 0 is the value other screens check before playing sounds.
	/// Each call leaves exactly one button of each pair visible.
	/// </summary>
	void SetMusicBtns()
	{
		if(DataHandlerScript.GetDataInt("Music")==1)
		{
			mbMusicOff=true;
			mbMusicOn=false;
		}
		else 
		{
			mbMusicOn=true;
			mbMusicOff=false;
		}
		if(DataHandlerScript.GetDataInt("Sfx")==1)
		{
			mbSfxOn=false;
			mbSfxOff=true;
		}
		else 
		{
			mbSfxOn=true;
			mbSfxOff=false;
		}
		setTabButtonVisible(0,mbMusicOff);
		setTabButtonVisible(1,mbMusicOn);
		setTabButtonVisible(2,mbSfxOff);
		setTabButtonVisible(3,mbSfxOn);
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		
		if (meState != eGUI_ITEMS_MANAGER_STATE.ACTIVE)
		{
			return;
		}
		
		
		
		Debug.Log("----- In Derived class event handle : " + item.name );
		// Checked before the branches, so an Sfx toggle affects only later clicks.
		if(DataHandlerScript.GetDataInt("Sfx")==0)
		{
			AudioSource.PlayClipAtPoint(_audPopUp,new Vector3(0,0,0));
		}

		if(item.name == "BtnBack")
		{

			callBack =new callBackDelegate(OnHomeBtnClick);
			
			_screenManager.closeScreenManager();
			
		}

		else if(item.name == "BtnMusicOn")
		{

			DataHandlerScript.SetData("Music" , 1);
			Camera.mainCamera.audio.Stop();
			SetMusicBtns();
		}
		else if(item.name == "BtnMusicOff")
		{	
			DataHandlerScript.SetData("Music" , 0);
			Camera.mainCamera.audio.Play();
			SetMusicBtns();
		}
		else if(item.name == "BtnSfxOn")
		{
			DataHandlerScript.SetData("Sfx", 1);
			SetMusicBtns();
		}
		else if(item.name == "BtnSfxOff")
		{
			DataHandlerScript.SetData("Sfx",  0);
			SetMusicBtns();
		}
		else if(item.name == "BtnCredits")
		{
			callBack =new callBackDelegate(CreditsBtnClick);
			
			// The callback assigned here is empty; the credits screen is loaded directly.
			_screenManager.LoadScreen("CreditsPopUp");
		}

		
	}
	
	public override void OnExitAnimationCompleted() 
	{
		
		// callBack is assigned only by the Back and Credits branches.
		callBack();
		
		
	}

	void CreditsBtnClick()
	{

	}

	void OnHomeBtnClick()
	{
		Application.LoadLevel("GameplayScene");
		
	}
	
	
}
