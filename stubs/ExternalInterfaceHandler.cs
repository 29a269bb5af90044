// Stand-in for the phone's services (store, ads, notifications, analytics, leaderboard, closing the app):
// it prints each request with its value, quits on REQ_CLOSE_GAME and answers every purchase as unpaid
// ("false"); only a test's own call to AnswerPurchasesAsPaid makes it answer "true".
using UnityEngine;

public enum eEXTERNAL_REQ_TYPE {
	PURCHASE_PW_UP,
	BUY_GEME_AD_REMOVAL,
	REQ_CLEAR_NOTIFICATIONS,
	REQ_SHARE_SCORE,
	REQ_ANALYTICS,
	REQ_CLOSE_GAME,
	REQ_LOG_SCORE,
	VIEW_FULL_SCREEN_ADS_FROM_MENU
}

public class ExternalInterfaceHandler {
	public delegate void ResponseCallBack(eEXTERNAL_REQ_TYPE type, string value, string result);

	public static readonly ExternalInterfaceHandler Instance = new ExternalInterfaceHandler();
	bool mbPaid;

	public void AnswerPurchasesAsPaid(bool paid) {
		mbPaid = paid;
	}

	public void SendRequest(eEXTERNAL_REQ_TYPE type, string value, ResponseCallBack callBack) {
		Debug.Log("ExternalRequest " + type + " " + value);
		if (type == eEXTERNAL_REQ_TYPE.REQ_CLOSE_GAME) {
			Application.Quit();
		} else if ((type == eEXTERNAL_REQ_TYPE.PURCHASE_PW_UP || type == eEXTERNAL_REQ_TYPE.BUY_GEME_AD_REMOVAL) && callBack != null) {
			callBack(type, value, mbPaid ? "true" : "false");
		}
	}
}
