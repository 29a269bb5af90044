/*
 * Shows the life-purchase pop-up with the stored life count and starts an external purchase
 * request for whichever buy button was pressed. When the purchase succeeds, OnPurchaseSuccess
 * reads the stored button index back and adds that button's lives. Closing goes home when
 * "BuyOnMainMenu" is 1, to the save-me screen while lives remain, or otherwise to the game menu's
 * save-me close.
 */
using UnityEngine;

public class BuyPopUp : GUIItemsManager {
	public GameObject _goGameMenu;
	public delegate void callBackDelegate();
	public callBackDelegate callBack;

	public AudioClip _audPopUp;
	/// <summary>
	/// Kept so OnPurchaseSuccess can refresh the label; that method relies on "txtLife" having been
	/// found under "ImgBg".
	/// </summary>
	GameObject mgolifeTxt;
	/// <summary>
	/// Read once in Start, raised by purchases and used by the close choice.
	/// </summary>
	int miLife;
	
	void Start () {
		DataHandlerScript.SetData("AndroidScreenNo",8);
		miLife=DataHandlerScript.GetDataInt("LifeCountInt");
		base.Init();
		
		foreach (Transform child in gameObject.transform) 
		{
			GameObject childTarget=child.gameObject;
			if(childTarget.name=="ImgBg")
			{
				
				foreach (Transform child2 in childTarget.transform) 
				{
					GameObject childTarget2=child2.gameObject;
					if(childTarget2.name=="txtLife")
					{
						mgolifeTxt=childTarget2;

						childTarget2.GetComponent<GUIText>().material.color = Color.black;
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
		// Stays 0 for Close or any other item, so no request is sent, but the 0 is still stored
		// over "BuyBtnIndex".
		int iPurchaseIndex=0;
		if(item.name == "BtnBuy1")
		{
			iPurchaseIndex=1;
		}
		else if (item.name == "BtnBuy2")
		{
			iPurchaseIndex=2;
		}
		else if(item.name == "BtnBuy3")
		{
			iPurchaseIndex=3;
		}
		else if (item.name == "BtnBuy4")
		{
			iPurchaseIndex=4;
		}
		else if (item.name == "BtnBuy5")
		{
			iPurchaseIndex=5;

		}
		else if (item.name == "BtnClose")
		{
			Debug.Log("BtnClose");
			OnCloseBtnClick();

		}
		
		
		// Stored because the success callback arrives later and reads the index from here.
		DataHandlerScript.SetData("BuyBtnIndex",iPurchaseIndex);
		if(iPurchaseIndex != 0)
		{
			ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.PURCHASE_PW_UP, string.Empty + iPurchaseIndex, InAppHandler.instance.XcodeReceiver );
		}
	}

	public void OnPurchaseSuccess(string val)
	{
		int iPurchaseIndex=DataHandlerScript.GetDataInt("BuyBtnIndex");
		// Button 3 adds 20, so 4 lives become 24 and both 24 and "24" are stored; any other index
		// adds nothing.
		switch(iPurchaseIndex)
		{
		case 1: 
			miLife+=5;	
			break;
		case 2:
			miLife+=12;
			break;
		case 3:
			miLife+=20;
			break;
		case 4:
			miLife+=35;
			break;
		case 5:
			miLife+=60;
			break;

		}
		DataHandlerScript.SetData("LifeCountInt",miLife);
		DataHandlerScript.SetData("LifeCount",miLife.ToString());

		mgolifeTxt.GetComponent<GUIText>().text=DataHandlerScript.GetDataString("LifeCount");

	}

	public override void OnExitAnimationCompleted() 
	{
		if( callBack != null )
		{
			callBack();
		}
	}

	public void OnCloseBtnClick()
	{
		if(DataHandlerScript.GetDataInt("BuyOnMainMenu")==1)
		{
			OnHomeBtnClick();
			if(DataHandlerScript.GetDataInt("Sfx")==0)
			{
				AudioSource.PlayClipAtPoint(_audPopUp,new Vector3(0,0,0));
			}

		}

		else if( miLife>0 )
		{
			_screenManager.LoadScreen("SaveMePop");
			if(DataHandlerScript.GetDataInt("Sfx")==0)
			{
				AudioSource.PlayClipAtPoint(_audPopUp,new Vector3(0,0,0));
			}

		}

		else
		{
			_goGameMenu.GetComponent<GameMenuScript>().OnSaveMeClose();
		}
	}

	void OnHomeBtnClick()
	{
		Application.LoadLevel("GameplayScene");

	}
	
}
