/*
 * Static wrappers that write and read int, float and string values in `PlayerPrefs` by key. Reads
 * of a key never written return the `PlayerPrefs` default of zero.
 */
using UnityEngine;

public class DataHandlerScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	public static void SetData(string str, int val) {
		PlayerPrefs.SetInt(str, val);
	}
	
	public static void SetData(string str, float val) {
		PlayerPrefs.SetFloat(str, val);
	}
	
	public static void SetData(string str, string val) {
		PlayerPrefs.SetString(str, val);
	}
	
	/// <summary>
	/// `GameHandlerScript`'s first-launch check relies on this default being 0 for unset keys.
	/// </summary>
	public static int GetDataInt(string str) {
		return PlayerPrefs.GetInt(str);
	}
	
	public static float GetDataFloat(string str) {
		return PlayerPrefs.GetFloat(str);
	}
	
	public static string GetDataString(string str) {
		return PlayerPrefs.GetString(str);
	}
}
