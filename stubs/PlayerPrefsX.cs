// Stand-in for PlayerPrefsX, a community script (not Unity's): arrays and vectors kept in PlayerPrefs as text.
using System;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	static T[] GetArray<T>(string key, T defaultValue, int defaultSize, Func<string, T> parse)
	{
		if (!PlayerPrefs.HasKey(key)) return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
		string s = PlayerPrefs.GetString(key);
		return s == "" ? new T[0] : s.Split('|').Select(parse).ToArray();
	}

	public static int[] GetIntArray(string key, int defaultValue, int defaultSize) { return GetArray(key, defaultValue, defaultSize, int.Parse); }
	public static void SetIntArray(string key, int[] value) { PlayerPrefs.SetString(key, string.Join("|", value)); }
	public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize) { return GetArray(key, defaultValue, defaultSize, s => s == "1"); }
	public static void SetBoolArray(string key, bool[] value) { PlayerPrefs.SetString(key, string.Join("|", value.Select(b => b ? "1" : "0"))); }
	public static string[] GetStringArray(string key) { return GetArray(key, "", 0, s => s); }

	public static Vector3 GetVector3(string key, Vector3 defaultValue)
	{
		if (!PlayerPrefs.HasKey(key)) return defaultValue;
		float[] f = PlayerPrefs.GetString(key).Split('|').Select(s => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
		return new Vector3(f[0], f[1], f[2]);
	}
	public static void SetVector3(string key, Vector3 value)
	{
		PlayerPrefs.SetString(key, string.Join("|", new[] { value.x, value.y, value.z }.Select(f => f.ToString("R", System.Globalization.CultureInfo.InvariantCulture))));
	}
}
