using UnityEngine;

/// <summary>
/// Holds a texture reference and has no behaviour of its own.
/// </summary>
public class BgScript : MonoBehaviour {
	public Texture2D _tex;
	// Use this for initialization
	void Start () {
	
	}
}
