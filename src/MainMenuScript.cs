using UnityEngine;

/// <summary>
/// The main menu, shown by PlayerScript.LoadMainMenu and gone with the player. BtnPlay, BtnOptions and
/// BtnShop go to the game handler; the remove-ads button is shown unless the ads were removed.
/// </summary>
public class MainMenuScript : GUIItemsManager {
	public GameObject _goGameHandler;
	public GameObject _goRemoveAdsBtnPrefab;
	
	void Start () {
		base.Init();
		if(DataHandlerScript.GetDataInt("IsAdsRemoved") != 1)
		{
			GameObject goRemoveAdsBtn = (GameObject)GameObject.Instantiate(_goRemoveAdsBtnPrefab,
				_goRemoveAdsBtnPrefab.transform.position,
				_goRemoveAdsBtnPrefab.transform.rotation);
			goRemoveAdsBtn.transform.parent = transform;
		}
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState != eGUI_ITEMS_MANAGER_STATE.ACTIVE)
		{
			return;
		}
		
		Debug.Log("----- In Derived class event handle : " + item.name );
		if(item.name == "BtnPlay")
		{
			_goGameHandler.GetComponent<GameHandlerScript>().OnPlayBtnClick();
		}
		else if(item.name == "BtnOptions")
		{
			_goGameHandler.GetComponent<GameHandlerScript>().OnOptionsBtnClick();
		}
		else if(item.name == "BtnShop")
		{
			_goGameHandler.GetComponent<GameHandlerScript>().OnShopBtnClick();
		}
		else if(item.name == _goRemoveAdsBtnPrefab.name + "(Clone)")
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.BUY_GEME_AD_REMOVAL, string.Empty, InAppHandler.instance.XcodeReceiver);
		}
	}
}
