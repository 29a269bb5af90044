using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sends the run's patterns at the player: every _fPatternSpeed seconds it makes the next of its pattern
/// prefabs in turn, moves every live pattern down at the controller's _fSpeed, removes those that have
/// passed the player, and raises the controller's _fSpeed by _fSpeedGain each second.
/// </summary>
public class PatternManagerScript : MonoBehaviour {
	public GameObject _goBGController;
	public GameObject[] _goPatternPrefabs;
	public float _fPatternSpeed = 4.1f;
	public float _fSpeedGain = 0.1f;
	public float _fRemoveBelowY = -8f;
	
	List<GameObject> mgoPatterns = new List<GameObject>();
	float mfNextPattern;
	int miNextPattern;
	bool mbPause;
	
	// Update is called once per frame
	void Update () {
		if(mbPause){
			return;
		}
		BGControllerScript bgController = _goBGController.GetComponent<BGControllerScript>();
		bgController._fSpeed += _fSpeedGain * Time.deltaTime;
		
		mfNextPattern -= Time.deltaTime;
		if(mfNextPattern <= 0){
			GameObject goPrefab = _goPatternPrefabs[miNextPattern];
			mgoPatterns.Add((GameObject)GameObject.Instantiate(goPrefab,
				goPrefab.transform.position,
				goPrefab.transform.rotation));
			miNextPattern = (miNextPattern + 1) % _goPatternPrefabs.Length;
			mfNextPattern = _fPatternSpeed;
		}
		
		foreach(GameObject goPattern in mgoPatterns.ToArray()){
			Vector3 pos = goPattern.transform.position;
			pos.y -= bgController._fSpeed * Time.deltaTime;
			goPattern.transform.position = pos;
			if(pos.y < _fRemoveBelowY){
				mgoPatterns.Remove(goPattern);
				Destroy(goPattern);
			}
		}
	}
	
	void RemovePatterns(){
		foreach(GameObject goPattern in mgoPatterns){
			Destroy(goPattern);
		}
		mgoPatterns.Clear();
	}
	
	public void OnPauseBtnClick(){
		mbPause = true;
	}
	
	public void OnResumeBtnClick(){
		mbPause = false;
	}
	
	public void OnRestartBtnClick(){
		RemovePatterns();
	}
	
	public void onHomeBtnClick(){
		RemovePatterns();
	}
}
