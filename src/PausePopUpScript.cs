/*
 * Pause pop-up with Home, Resume and Replay buttons; each plays the click sound when "Sfx" is 0
 * and stores a callback that forwards to the game menu after the exit animation. Home and Replay
 * close the screen manager while Resume loads "PauseBtn", and a full-screen ad is requested once
 * the entry animation finishes.
 */
using UnityEngine;

public class PausePopUpScript : GUIItemsManager {
	public GameObject _goGameMenu;

	public delegate void callBackDelegate();
	public callBackDelegate callBack;
	public AudioClip _audPopUp;

	void Start () {
		DataHandlerScript.SetData("AndroidScreenNo",4);
		base.Init();
		
		setAsTabButton("BtnResume");
	}

	public override void OnSelectedEvent(GUIItem item)
	{

		if (meState != eGUI_ITEMS_MANAGER_STATE.ACTIVE)
		{
			return;
		}

		Debug.Log("----- In Derived class event handle : " + item.name );
		if(item.name == "BtnHome")
		{

			if(DataHandlerScript.GetDataInt("Sfx")==0)
			{
				AudioSource.PlayClipAtPoint(_audPopUp,new Vector3(0,0,0));
			}

			callBack =new callBackDelegate(OnHomeBtnClick);
			_screenManager.closeScreenManager();
			
		}
		else if( item.name == "BtnResume")
		{
			if(DataHandlerScript.GetDataInt("Sfx")==0)
			{
				AudioSource.PlayClipAtPoint(_audPopUp,new Vector3(0,0,0));
			}

			OnResume();
		}
		else if (item.name == "BtnReplay")
		{
			if(DataHandlerScript.GetDataInt("Sfx")==0)
			{
				AudioSource.PlayClipAtPoint(_audPopUp,new Vector3(0,0,0));
			}

			// Index 0 here is the only tab button registered in Start, marked active as in
			// OnResume.
			setTabButtonActive(0,true);
			callBack =new callBackDelegate(OnRestartBtnClick);
			_screenManager.closeScreenManager();
			
		}

	
	}

	public override void OnExitAnimationCompleted() 
	{
		if( callBack != null )
		{
			callBack();
		}
	}

	public override void OnEntryAnimationCompleted() 
	{
		Debug.Log("PausePop FullScreenAds");
		ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.VIEW_FULL_SCREEN_ADS_FROM_MENU, string.Empty, null );
		
	}

	public void OnHomeBtnClick()
	{
		_goGameMenu.GetComponent<GameMenuScript>().onHomeBtnClick();
	}

	void OnRestartBtnClick()
	{
		_goGameMenu.GetComponent<GameMenuScript>().OnRestartBtnClick();
	}

	void OnResumeBtnClick()
	{
		_goGameMenu.GetComponent<GameMenuScript>().OnResumeBtnClick();
	}

	/// <summary>
	/// Plays no click sound itself; only the button branch does.
	/// </summary>
	public void OnResume()
	{
		setTabButtonActive(0,true);
		callBack =new callBackDelegate(OnResumeBtnClick);
		_screenManager.LoadScreen("PauseBtn");
		
	}
	
}
