using UnityEngine;

/// <summary>
/// The pair of orbs. Its prefab holds a child "Pair" with the orbs "White" and "Black" under it; while
/// the player holds the screen the pair turns about its centre at mfPlayerSpeed radians a second, which
/// BGControllerScript sets each frame. It shows the main menu, starts a run's timer after the same 3
/// second delay as BGControllerScript, and passes save-me and game over on to the game handler.
/// </summary>
public class PlayerScript : MonoBehaviour {
	public GameObject _goGameHandler;
	public GameObject _goMainMenuPrefab;
	// Blasts by PlayerExplode's kind: 1 full life, 2 empty, 3 between.
	public GameObject[] _goBlastPrefabs;
	public float _fRadius = 1f;
	public float mfPlayerSpeed;
	
	GameObject mactionObj;
	float mfAngle;
	bool mbInput;
	bool mbPause;
	
	// Update is called once per frame
	void Update () {
		if(mbInput && !mbPause && Input.GetMouseButton(0)){
			mfAngle += mfPlayerSpeed * Time.deltaTime;
			Vector3 vecWhite = new Vector3(-Mathf.Cos(mfAngle) * _fRadius, -Mathf.Sin(mfAngle) * _fRadius, 0);
			GetOrb(0).transform.localPosition = vecWhite;
			GetOrb(1).transform.localPosition = new Vector3(-vecWhite.x, -vecWhite.y, 0);
		}
	}
	
	GameObject GetOrb(int iType){
		return transform.Find(iType == 0 ? "Pair/White" : "Pair/Black").gameObject;
	}
	
	public void LoadMainMenu(){
		GameObject goMainMenu = (GameObject)GameObject.Instantiate(_goMainMenuPrefab,
			_goMainMenuPrefab.transform.position,
			_goMainMenuPrefab.transform.rotation);
		goMainMenu.transform.parent = transform;
		goMainMenu.GetComponent<MainMenuScript>()._goGameHandler = _goGameHandler;
	}
	
	public void LoadGamePlay(){
		_goGameHandler.GetComponent<GameHandlerScript>().getGameMenuObj().GetComponent<GameMenuScript>().BeforeTimer();
		
		if(mactionObj!=null) Destroy(mactionObj);
		
		mactionObj = new GameObject();
		CDelayTime action11 = mactionObj.AddComponent<CDelayTime>();
		action11.actionWithDuration(3f);
		
		CCallFunc action12 = mactionObj.AddComponent<CCallFunc>();
		action12.actionWithCallBack(new CCallFunc.CallBack(LoadTimer));
		
		CSequence action1 = mactionObj.AddComponent<CSequence>();
		action1.actionWithActions(new CAction[]{action11, action12});
		action1.runAction();
	}
	
	void LoadTimer(){
		if(mactionObj!=null) Destroy(mactionObj);
		mbInput = true;
		_goGameHandler.GetComponent<GameHandlerScript>().getGameMenuObj().GetComponent<GameMenuScript>().LoadTimer();
	}
	
	public void SetLifeVal(int iType, float fAmount){
		ProgrssbarScript progressBar = GetOrb(iType).GetComponent<ProgrssbarScript>();
		progressBar._Completion = Mathf.Min(1f, progressBar._Completion + fAmount);
	}
	
	public void PlayerExplode(int iKind, Vector3 vecPos){
		mbPause = true;
		GetOrb(0).SetActive(false);
		GetOrb(1).SetActive(false);
		GameObject goBlast = (GameObject)GameObject.Instantiate(_goBlastPrefabs[iKind - 1], vecPos, Quaternion.identity);
		goBlast.transform.parent = transform;
	}
	
	public void OnSaveMe(){
		_goGameHandler.GetComponent<GameHandlerScript>().OnSaveMe();
	}
	
	public void onGameOver(){
		_goGameHandler.GetComponent<GameHandlerScript>().OnGameOver();
	}
	
	public void OnPauseBtnClick(){
		mbPause = true;
	}
	
	public void OnResumeBtnClick(){
		mbPause = false;
	}
	
	public void OnRestartBtnClick(){
		if(mactionObj!=null) Destroy(mactionObj);
	}
	
	public void onHomeBtnClick(){
		if(mactionObj!=null) Destroy(mactionObj);
	}
}
