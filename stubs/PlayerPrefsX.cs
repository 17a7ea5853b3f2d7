// Stand-in for the PlayerPrefsX add-on, which keeps arrays in PlayerPrefs; written from its callers.
// An array is one string, its entries apart by a line break, so empty entries come back as they went.
using System;
using UnityEngine;

public static class PlayerPrefsX
{
    public static void SetIntArray(string key, int[] values)
    {
        SetStringArray(key, Array.ConvertAll(values, v => v.ToString()));
    }

    public static int[] GetIntArray(string key)
    {
        return Array.ConvertAll(GetStringArray(key, "", 0), int.Parse);
    }

    public static void SetStringArray(string key, string[] values)
    {
        PlayerPrefs.SetString(key, string.Join("\n", values));
    }

    /// <summary>Before anything is stored under the key: defaultSize entries of defaultValue.</summary>
    public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            string[] values = new string[defaultSize];
            for (int i = 0; i < defaultSize; i++) values[i] = defaultValue;
            return values;
        }
        return PlayerPrefs.GetString(key, "").Split('\n');
    }
}
