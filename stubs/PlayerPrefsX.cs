// Stand-in for PlayerPrefsX, the array prefs script: each array is kept in PlayerPrefs as comma-separated text.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    public static int[] GetIntArray(string key) => Get(key, int.Parse);
    public static float[] GetFloatArray(string key) => Get(key, text => float.Parse(text, CultureInfo.InvariantCulture));
    public static bool[] GetBoolArray(string key) => Get(key, bool.Parse);
    public static void SetIntArray(string key, int[] values) { Set(key, values); }
    public static void SetFloatArray(string key, float[] values) { Set(key, values); }
    public static void SetBoolArray(string key, bool[] values) { Set(key, values); }

    // An absent key reads as an empty array.
    static T[] Get<T>(string key, Func<string, T> parse)
    {
        string text = PlayerPrefs.GetString(key);
        return text == "" ? new T[0] : text.Split(',').Select(parse).ToArray();
    }

    static void Set<T>(string key, T[] values)
    {
        PlayerPrefs.SetString(key, string.Join(",", values.Select(value => Convert.ToString(value, CultureInfo.InvariantCulture))));
    }
}
