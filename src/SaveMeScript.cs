/*
 * Save-me countdown: after the entry animation, Update shrinks a white and a black progress bar
 * each frame and, when they run out, closes through the game menu's OnSaveMeClose. BtnSaveMe with
 * lives left stops the countdown, spends one stored life, closes the screen manager and then calls
 * OnSaveMeBtnClick; with no lives it loads "BuyPopUp" and then calls OnBuyPopUp.
 */
using UnityEngine;

public class SaveMeScript : GUIItemsManager {

	public GameObject _goGameMenu;
	public delegate void callBackDelegate();
	public callBackDelegate callBack;
	bool mbCallBack;

	GameObject mgoProgressBarWhite;
	GameObject mgoProgressBarBlack;
	Vector3 vectScaleProgressBarWhite;
	Vector3 vectPositionprogressBarWhite;
	Vector3 vectScaleProgressBarBlack;
	Vector3 vectPositionprogressBarBlack;
	bool mbUpdate;
	int miLife;

	void Start () {
		DataHandlerScript.SetData("AndroidScreenNo",7);
		mbCallBack=false;
		base.Init();
		// The bars start symmetric about x 0.5, white at 0.41 and black at 0.59.
		vectScaleProgressBarWhite=new Vector3(0.18f,0.025f,1.1f);
		vectPositionprogressBarWhite=new Vector3(0.41f,0.125f,1.1f);
		vectScaleProgressBarBlack=new Vector3(0.18f,0.025f,1.1f);
		vectPositionprogressBarBlack=new Vector3(0.59f,0.125f,1.1f);
		foreach (Transform child in gameObject.transform) 
		{
			GameObject childTarget=child.gameObject;
			if(childTarget.name=="ProgressBarWhite")
			{
				mgoProgressBarWhite=childTarget;
			}
			else if(childTarget.name=="ProgressBarBlack")
			{
				mgoProgressBarBlack=childTarget;
			}

			if(childTarget.name=="ImgSaveMe")
			{
				
				foreach (Transform child2 in childTarget.transform) 
				{
					GameObject childTarget2=child2.gameObject;
					if(childTarget2.name=="txtLife")
					{
						childTarget2.GetComponent<GUIText>().material.color = Color.white;
						// Only set when "txtLife" is found; otherwise miLife stays 0 and BtnSaveMe
						// goes straight to the buy pop-up.
						miLife= DataHandlerScript.GetDataInt("LifeCountInt");
						childTarget2.GetComponent<GUIText>().text=DataHandlerScript.GetDataString("LifeCount");
					}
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

		if(item.name == "BtnSaveMe")
		{

			if(miLife>0)
			{
				mbUpdate=false;
				miLife--;
				DataHandlerScript.SetData("LifeCountInt",miLife);
				DataHandlerScript.SetData("LifeCount",miLife.ToString());
				setTabButtonActive(0,true);
				_screenManager.closeScreenManager();
				callBack =new callBackDelegate(OnSaveMeBtnClick);
				mbCallBack=true;
			}

			else
			{
				mbCallBack=true;
				// No life is spent and mbUpdate stays set here, unlike the branch above.
				_screenManager.LoadScreen("BuyPopUp");
				callBack =new callBackDelegate(OnBuyPopUp);
			}

		}
		
	}


	void Update()
	{
		if(mbUpdate)
		{
			// Width drops 0.001 and the centre moves half that inward, so each bar keeps its inner
			// edge at 0.5 (0.41 + 0.09, 0.59 - 0.09). From 0.18 this takes about 180 frames, so
			// the countdown length follows the frame rate.
			vectScaleProgressBarWhite.x-=0.001f;
			vectPositionprogressBarWhite.x+=0.0005f;
			vectScaleProgressBarBlack.x-=0.001f;
			vectPositionprogressBarBlack.x-=0.0005f;

			if(vectScaleProgressBarWhite.x>0)
			{
				mgoProgressBarWhite.transform.localScale=vectScaleProgressBarWhite;			
				mgoProgressBarWhite.transform.position=vectPositionprogressBarWhite;
				mgoProgressBarBlack.transform.localScale=vectScaleProgressBarBlack;			
				mgoProgressBarBlack.transform.position=vectPositionprogressBarBlack;
			}
			else
			{
				// Cleared before closing so the close call is made only once.
				mbUpdate=false;

				OnCloseBtnClick();
			}
		}


	}
	
	

	public override void OnExitAnimationCompleted() 
	{
		if( mbCallBack)
		{
			callBack();
		}
	}

	public override void OnEntryAnimationCompleted() 
	{
		mbUpdate=true;
		

	}



	public void OnSaveMeBtnClick()
	{
		_goGameMenu.GetComponent<GameMenuScript>().OnSaveMeBtnClick();
	}
	public void OnCloseBtnClick()
	{
		_goGameMenu.GetComponent<GameMenuScript>().OnSaveMeClose();
	}

	public void OnBuyPopUp()
	{
		_goGameMenu.GetComponent<GameMenuScript>().OnBuyPopUp();
	}
	
	
}
