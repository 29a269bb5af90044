/*
 * Game-over pop-up that fills its grandchild labels with the stored best time and current minutes
 * and seconds, and asks for a full-screen ad once its entry animation finishes. Home and Restart
 * store a callback and close the screen manager, and the callback then forwards to the matching
 * game menu method after the exit animation.
 */
using UnityEngine;

public class GameOverPop : GUIItemsManager {
	public GameObject _goGameMenu;
	public delegate void callBackDelegate();
	public callBackDelegate callBack;
	public AudioClip _audPopUp;
	void Start () {
		DataHandlerScript.SetData("AndroidScreenNo",6);
		base.Init();
		// Only grandchildren are searched; labels with these names at any other depth keep their
		// text.
		foreach (Transform child in gameObject.transform) 
		{
			GameObject childTarget=child.gameObject;

			foreach (Transform child2 in childTarget.transform) 
			{
				GameObject childTarget2=child2.gameObject;
				if(childTarget2.name=="txtBestTime")
				{
				
					childTarget2.GetComponent<GUIText>().text=DataHandlerScript.GetDataString("BestTimeTxt");

				}
				if(childTarget2.name=="TxtMin")
				{
					
					childTarget2.GetComponent<GUIText>().material.color = Color.white;
					childTarget2.GetComponent<GUIText>().text=DataHandlerScript.GetDataString("CurrentTimeMinutes");

				}
				if(childTarget2.name=="TxtSec")
				{
					
					childTarget2.GetComponent<GUIText>().text=DataHandlerScript.GetDataString("CurrentTimeSeconds");

				}
			}
		}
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

			// Assigned before closing so it is in place when OnExitAnimationCompleted fires.
			callBack =new callBackDelegate(OnHomeBtnClick);
			_screenManager.closeScreenManager();

		}

		else if (item.name == "BtnRestart")
		{
			if(DataHandlerScript.GetDataInt("Sfx")==0)
			{
				AudioSource.PlayClipAtPoint(_audPopUp,new Vector3(0,0,0));
			}

			callBack =new callBackDelegate(OnRestartBtnClick);
			_screenManager.closeScreenManager();
			
		}
		
		
	}

	public override void OnExitAnimationCompleted() 
	{
		// Null if the screen exits without Home or Restart being pressed, so nothing is forwarded.
		if( callBack != null )
		{
			callBack();

		}
	}

	public override void OnEntryAnimationCompleted() 
	{
		Debug.Log("GameOver FullScreenAds");
		ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.VIEW_FULL_SCREEN_ADS_FROM_MENU, string.Empty, null );

	}

	void OnHomeBtnClick()
	{
		_goGameMenu.GetComponent<GameMenuScript>().onHomeBtnClick();
	}
	
	void OnRestartBtnClick()
	{
		_goGameMenu.GetComponent<GameMenuScript>().OnRestartBtnClick();
	}

	
}
