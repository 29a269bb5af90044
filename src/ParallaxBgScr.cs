using UnityEngine;

/// <summary>
/// One background layer: while not paused it scrolls its material's texture offset along x at the speed
/// that BGControllerScript sets each frame.
/// </summary>
public class ParallaxBgScr : MonoBehaviour {
	public bool mbPause;
	public float _fOffsetPerUnit = 0.01f;
	float mfSpeed;
	
	public void setSpeed(float fSpeed){
		mfSpeed = fSpeed;
	}
	
	// Update is called once per frame
	void Update () {
		if(!mbPause){
			Vector2 offset = renderer.material.mainTextureOffset;
			offset.x = (offset.x + mfSpeed * _fOffsetPerUnit * Time.deltaTime) % 1f;
			renderer.material.mainTextureOffset = offset;
		}
	}
	
	public void OnPauseBtnClick(){
		mbPause = true;
	}
	
	public void OnResumeBtnClick(){
		mbPause = false;
	}
}
