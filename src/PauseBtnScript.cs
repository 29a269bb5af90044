/*
 * Pause button screen: pressing it marks the button active, loads "PausePop" and arranges for the
 * game menu's PausePopUp to run once this screen's exit animation completes.
 */
using UnityEngine;

public class PauseBtnScript : GUIItemsManager {
	public GameObject _goGameMenu;

	public delegate void callBackDelegate();
	public callBackDelegate callBack;

	bool mbCallBack;
	
	
	void Start () {
		DataHandlerScript.SetData("AndroidScreenNo",1);
		mbCallBack=false;
		base.Init();
		
		setAsTabButton("PauseBtnItem");
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState != eGUI_ITEMS_MANAGER_STATE.ACTIVE)
		{
			return;
		}

		Debug.Log("----- In Derived class event handle : " + item.name );
		if(item.name == "PauseBtnItem")
		{
			onPauseBtnClick();
		}
	}

	public override void OnExitAnimationCompleted() 
	{
		// mbCallBack stays false until the button is pressed, so an earlier exit calls nothing.
		if(mbCallBack)
		{
			if( callBack != null )
			{
				callBack();
			}
		}
			
	}

	public void onPauseBtnClick()
	{
		setTabButtonActive(0,true);
		callBack =new callBackDelegate(PausePop);
		mbCallBack=true;
		_screenManager.LoadScreen("PausePop");
	}
	
	void PausePop()
	{
		_goGameMenu.GetComponent<GameMenuScript>().PausePopUp();
	}
	
}
