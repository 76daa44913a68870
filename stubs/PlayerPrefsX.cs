// Stand-in for the PlayerPrefsX array-prefs script: arrays are stored in PlayerPrefs as one
// comma-separated string per key.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    public static int[] GetIntArray(string key)
    {
        string stored = PlayerPrefs.GetString(key);
        return stored == "" ? new int[0] : stored.Split(',').Select(int.Parse).ToArray();
    }

    public static bool SetIntArray(string key, int[] intArray)
    {
        PlayerPrefs.SetString(key, string.Join(",", intArray));
        return true;
    }

    public static bool SetStringArray(string key, string[] stringArray)
    {
        PlayerPrefs.SetString(key, string.Join(",", stringArray));
        return true;
    }
}
