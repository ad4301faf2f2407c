/*
 * When the plain "TotalCoins" key exists, wipes all PlayerPrefs and seeds the obscured Money at
 * 100000 and Cristal at 100.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class ClearOldGames : MonoBehaviour
{
    private void Start()
    {
        if (PlayerPrefs.HasKey("TotalCoins"))
        {
            // DeleteAll also removes TotalCoins, so the reset does not repeat unless that key is
            // written again.
            PlayerPrefs.DeleteAll();
            ObscuredPrefs.SetInt("Money", 100000);
            ObscuredPrefs.SetInt("Cristal", 100);
        }
    }
}
