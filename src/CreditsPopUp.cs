/*
 * Credits pop-up whose only handled button, Back, plays the click sound when "Sfx" is 0, loads the
 * options screen and sets an empty callback that runs after the exit animation.
 */
using UnityEngine;

public class CreditsPopUp : GUIItemsManager {


	public delegate void callBackDelegate();
	public callBackDelegate callBack;

	public AudioClip _audPopUp;

	void Start () {
		base.Init();
		
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState != eGUI_ITEMS_MANAGER_STATE.ACTIVE)
		{
			return;
		}

		

		Debug.Log("----- In Derived class event handle : " + item.name );
		if(item.name == "BtnBack")
		{

			if(DataHandlerScript.GetDataInt("Sfx")==0)
			{
				AudioSource.PlayClipAtPoint(_audPopUp,new Vector3(0,0,0));
			}

			_screenManager.LoadScreen("OptionScreen");
			callBack =new callBackDelegate(OnBackBtnClick);
		}
	

	}

	public override void OnExitAnimationCompleted() 
	{
		// callBack is assigned only in the Back branch.
		callBack();
	}

	void OnBackBtnClick()
	{


	}

	

	
	
}
