using UnityEngine;

/// <summary>
/// The life of one of the player's orbs, from 0 to 1, shown as the fill of the orb's material.
/// </summary>
public class ProgrssbarScript : MonoBehaviour {
	public float _Completion = 0.5f;
	
	// Update is called once per frame
	void Update () {
		renderer.material.mainTextureScale = new Vector2(1, _Completion);
	}
}
