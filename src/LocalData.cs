/*
 * Saves the master data path in Unity PlayerPrefs, and returns a fixed default until a value has
 * been set.
 */
using UnityEngine;

public class LocalData
{
    private const string PlayerPrefsKey = "LocalMasterData";
    private const string DefaultMasterDataPath = "/Users/WRONG_PATH";
    public static string MasterDataPath
    {
        get { return PlayerPrefs.GetString(PlayerPrefsKey, DefaultMasterDataPath); }
        set { PlayerPrefs.SetString(PlayerPrefsKey, value); }
    }
}
