// Stand-in for PlayerPrefsX, an outside helper over Unity's PlayerPrefs: it keeps a flag as the int 1 or 0.
using UnityEngine;

public class PlayerPrefsX {
	public static bool GetBool(string name) {
		return PlayerPrefs.GetInt(name) == 1;
	}

	public static bool GetBool(string name, bool defaultValue) {
		return PlayerPrefs.HasKey(name) ? GetBool(name) : defaultValue;
	}

	public static void SetBool(string name, bool value) {
		PlayerPrefs.SetInt(name, value ? 1 : 0);
	}
}
