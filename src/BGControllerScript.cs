/*
 * Builds three parallax background layers from prefabs. In the menu they stay paused; in a game,
 * `Load` holds them paused for a 3 second delay, then `LoadGame` unpauses them and spawns the
 * pattern manager. While `mbPause` is false, `Update` derives every layer, pattern and player
 * speed from `_fSpeed` each frame. `Load` must run before `LoadGame` fires, because `Update` reads
 * the layers and the pattern manager once unpaused. `Unload` destroys everything this controller
 * created.
 */
using UnityEngine;

public class BGControllerScript : MonoBehaviour {
	public GameObject _goBGPrefab;
	public GameObject _goBGTreePrefab;
	public GameObject _goBGTreeWPrefab;
	public GameObject _goPatternManagerPrefab;
	/// <summary>
	/// Set by `LoadMainMenu` or `Load`. `Unload` destroys whichever of them exist.
	/// </summary>
	GameObject mgoBG;
	GameObject mgoBGTree;
	GameObject mgoBGTreeW;
	GameObject mgoPatternManager;

	public GameObject _goPlayer;
	/// <summary>
	/// Base speed behind all derived speeds in `Update`. `GameHandlerScript` overwrites it before
	/// `Load` to continue a run at a reduced speed.
	/// </summary>
	public float _fSpeed = 7.5f;
	
	/// <summary>
	/// Holder for the delay-then-callback action chain. A new one is made on each `Load`, and it is
	/// destroyed by `LoadGame` and `Unload`.
	/// </summary>
	public GameObject mactionObj;
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Menu setup: the three layers are created and paused, and no pattern manager is made.
	/// `mbPause` keeps its initial true, so `Update` does nothing.
	/// </summary>
	public void LoadMainMenu(){
		mgoBG = (GameObject)GameObject.Instantiate(_goBGPrefab, 
			_goBGPrefab.transform.position, 
			_goBGPrefab.transform.rotation);
		mgoBGTree = (GameObject)GameObject.Instantiate(_goBGTreePrefab,
			_goBGTreePrefab.transform.position, 
			_goBGTreePrefab.transform.rotation);		
		mgoBGTreeW = (GameObject)GameObject.Instantiate(_goBGTreeWPrefab,
			_goBGTreeWPrefab.transform.position, 
			_goBGTreeWPrefab.transform.rotation);		
		
		mgoBG.GetComponent<ParallaxBgScr>().mbPause = true;
		mgoBGTree.GetComponent<ParallaxBgScr>().mbPause = true;
		mgoBGTreeW.GetComponent<ParallaxBgScr>().mbPause = true;
	}

	/// <summary>
	/// Gates `Update`. It becomes false in `LoadGame`, and again on resume once a pattern manager
	/// exists.
	/// </summary>
	bool mbPause = true;
	public void Load() {
		mbPause = true;
		mgoBG = (GameObject)GameObject.Instantiate(_goBGPrefab, 
			_goBGPrefab.transform.position, 
			_goBGPrefab.transform.rotation);
		mgoBG.GetComponent<ParallaxBgScr>().mbPause = true;
		mgoBGTree = (GameObject)GameObject.Instantiate(_goBGTreePrefab,
			_goBGTreePrefab.transform.position, 
			_goBGTreePrefab.transform.rotation);
		mgoBGTree.GetComponent<ParallaxBgScr>().mbPause = true;
		mgoBGTreeW = (GameObject)GameObject.Instantiate(_goBGTreeWPrefab,
			_goBGTreeWPrefab.transform.position, 
			_goBGTreeWPrefab.transform.rotation);		
		mgoBGTreeW.GetComponent<ParallaxBgScr>().mbPause = true;
		
		// Drops any pending chain so an earlier delay cannot also fire `LoadGame`.
		if(mactionObj!=null) Destroy(mactionObj);
		
		// The sequence runs the 3 second delay first, then calls `LoadGame`.
		mactionObj = new GameObject();
		CDelayTime action11 = mactionObj.AddComponent<CDelayTime>();
	    action11.actionWithDuration(3f);
		
		CCallFunc action12 = mactionObj.AddComponent<CCallFunc>();
		action12.actionWithCallBack(new CCallFunc.CallBack(LoadGame));
		
		CSequence action1 = mactionObj.AddComponent<CSequence>();
		action1.actionWithActions(new CAction[]{action11, action12});
		action1.runAction();
	}
	
	void LoadGame(){
		// The callback marks the end of the chain, so its holder is removed.
		if(mactionObj!=null) Destroy(mactionObj);
		
		mbPause = false;
		mgoBG.GetComponent<ParallaxBgScr>().mbPause = false;
		mgoBGTree.GetComponent<ParallaxBgScr>().mbPause = false;
		mgoBGTreeW.GetComponent<ParallaxBgScr>().mbPause = false;
		
		// The pattern manager exists only from here on, which is why the pause, resume, restart
		// and home handlers check it for null.
		mgoPatternManager = (GameObject)GameObject.Instantiate(_goPatternManagerPrefab,
			_goPatternManagerPrefab.transform.position, 
			_goPatternManagerPrefab.transform.rotation);
			
		mgoPatternManager.GetComponent<PatternManagerScript>()._goBGController = this.gameObject;
	
		mgoBG.renderer.material.mainTextureScale = new Vector2(1, 1);
	}
	
	public void Unload(){
		// Unity's object-to-bool test skips both unset and already destroyed references.
		if(mgoBG)Destroy(mgoBG);
		if(mgoBGTree)Destroy(mgoBGTree);
		if(mgoBGTreeW)Destroy(mgoBGTreeW);
		if(mgoPatternManager)Destroy(mgoPatternManager);
		if(mactionObj)Destroy(mactionObj);
	}
	
	// Update is called once per frame
	void Update () {
		if(!mbPause){
			// With the default 7.5: the far layer gets 5, both tree layers get 18, and the player
			// gets 2 + 5/1.5 ≈ 5.33.
			float fSpeed = _fSpeed/1.5f;
			mgoBG.GetComponent<ParallaxBgScr>().setSpeed(fSpeed);
			mgoBGTree.GetComponent<ParallaxBgScr>().setSpeed(_fSpeed*2.4f);
			mgoBGTreeW.GetComponent<ParallaxBgScr>().setSpeed(_fSpeed*2.4f);
			// The pattern speed falls as `_fSpeed` rises: 7.5 gives 5 − 0.9 = 4.1, and it reaches
			// 0 near 41.7.
			mgoPatternManager.GetComponent<PatternManagerScript>()._fPatternSpeed = ((_fSpeed* -0.12f) +5);
			_goPlayer.GetComponent<PlayerScript>().mfPlayerSpeed = 2 + (fSpeed/1.5f);
		}
	}
	
	public GameObject getPatternManager(){
		return mgoPatternManager;
	}
	
	public GameObject getPlayerObj(){
		return _goPlayer;
	}
	/// <summary>
	/// The layers are paused unconditionally, but the pattern manager only if `LoadGame` has
	/// already run.
	/// </summary>
	public void OnPauseBtnClick(){
		mbPause = true;
		mgoBG.GetComponent<ParallaxBgScr>().OnPauseBtnClick();
		mgoBGTree.GetComponent<ParallaxBgScr>().OnPauseBtnClick();
		mgoBGTreeW.GetComponent<ParallaxBgScr>().OnPauseBtnClick();
		if(mgoPatternManager!=null)
		mgoPatternManager.GetComponent<PatternManagerScript>().OnPauseBtnClick();

	}
	
	public void OnResumeBtnClick(){
		// Resuming during the 3 second delay leaves everything paused until LoadGame.
		if(mgoPatternManager==null) return;
		mbPause = false;
		mgoBG.GetComponent<ParallaxBgScr>().OnResumeBtnClick();
		mgoBGTree.GetComponent<ParallaxBgScr>().OnResumeBtnClick();
		mgoBGTreeW.GetComponent<ParallaxBgScr>().OnResumeBtnClick();
		mgoPatternManager.GetComponent<PatternManagerScript>().OnResumeBtnClick();
	}
	
	/// <summary>
	/// The pattern manager reacts first, then `Unload` destroys all of this controller's objects.
	/// </summary>
	public void OnRestartBtnClick(){
		if(mgoPatternManager!=null)
		mgoPatternManager.GetComponent<PatternManagerScript>().OnRestartBtnClick();
		Unload();
	}
	
	public void onHomeBtnClick(){
		if(mgoPatternManager!=null)
		mgoPatternManager.GetComponent<PatternManagerScript>().onHomeBtnClick();
		Unload();
	}
}
