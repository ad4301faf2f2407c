/*
 * A serializable bonus-code entry that pays its Money, Cristal and Lvl amounts into the stored
 * ObscuredPrefs totals only while its key's flag is "0", then sets the flag to "1". _Start first
 * writes "0" for a key that has never been stored and then calls ADDBonus, so the first redemption
 * of a new key pays out.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class ItemBonus
{
    public string Key;
    public int Money;
    public int Cristal;
    public int Lvl;
    [Separator("No ADS")]
    public bool NoAD;
    public string NoAds;
    [Separator("Clear")]
    public bool Clear;

    public void _Start()
    {
        if (ObscuredPrefs.HasKey(Key))
        {
            ObscuredPrefs.GetString(Key);
        }
        else
        {
            ObscuredPrefs.SetString(Key, "0");
        }
        
        ADDBonus();
    }

    public void ADDBonus()
    {
        if (ObscuredPrefs.GetString(Key) == "0")
        {
            Debug.Log("DAL DENEG");
            ObscuredPrefs.SetInt("Money", ObscuredPrefs.GetInt("Money", 0) + Money);
            ObscuredPrefs.SetInt("Cristal", ObscuredPrefs.GetInt("Cristal", 0) + Cristal);
            // Lvl is added to the stored XP total, not to a level value.
            ObscuredPrefs.SetInt("XP", ObscuredPrefs.GetInt("XP", 0) + Lvl);
            if (NoAD == true)
            {
                ObscuredPrefs.SetString("NoADSItem", NoAds);
            }
            ObscuredPrefs.SetString(Key, "1");
            // With Clear set, PlayerPrefs.DeleteAll wipes the PlayerPrefs store. The key is then
            // written back as "0", so it can be redeemed again, and the StartGame scene is loaded.
            if (Clear == true)
            {
                PlayerPrefs.DeleteAll();
                ObscuredPrefs.SetString(Key, "0");
                Application.LoadLevel("StartGame");
            }

        }
        else
        {
            Debug.Log("SOSI PISOS");
            
        } 
    }
}
