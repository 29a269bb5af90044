/*
 * Applies in-app purchase results from the native side: a successful power-up purchase is passed
 * to the open buy pop-up, and ad removal stores a flag and hides the remove-ads button.
 */
using UnityEngine;

public class InAppHandler : MonoBehaviour {

	public static InAppHandler instance; 


	void Start () 
	{
		// Set in Start, so instance is null for code that runs before this object starts.
		instance = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}


	#region In App purchases

	public void PurchasePowerUp (int index)
	{
		Melvinor.PurchsePowerUp(index);
	}

	#endregion

	#region In App Callback

	public void IsAdsRemoved(string result)
	{
		if( result == "true" )
		{
			DataHandlerScript.SetData("IsAdsRemoved",1 );
			GameObject.Find("RemoveAdsBtn(Clone)").SetActive(false);
			Debug.Log("\nFrom Unity:AdsRemoved");
		}
		else
		{
			DataHandlerScript.SetData("IsAdsRemoved",0 );
			Debug.Log("\nFrom Unity:Ads Not Removed");
		}
	}


	public void PurchasedPowerUp (string isPurchased)
	{
		if( isPurchased == "true" )
		{
			GameObject.Find("BuyPopUp(Clone)").GetComponent<BuyPopUp>().OnPurchaseSuccess("1");
		}
		else
		{
			Debug.Log("\n From Unity: Power Up not Purchased");
		}
	}
	#endregion
	
	#region Xcode
	
	public void XcodeReceiver( eEXTERNAL_REQ_TYPE type, string index, string result )
	{
		// Any result other than "true" is dropped here, so a failed purchase reaches neither
		// handler.
		if( result == "true" )
		{
			switch (type)
			{
			case eEXTERNAL_REQ_TYPE.PURCHASE_PW_UP:
				PurchasedPowerUp("true");
				break;
			case eEXTERNAL_REQ_TYPE.BUY_GEME_AD_REMOVAL:
				IsAdsRemoved("true");
				break;
			};
		}
	}
	
	#endregion
}
