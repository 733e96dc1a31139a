// Stand-in for PlayerPrefsX, the community add-on to Unity's PlayerPrefs: bools kept as PlayerPrefs ints.
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }

	/// <summary>An unset key reads false.</summary>
	public static bool GetBool(string key) { return PlayerPrefs.GetInt(key) == 1; }
}
