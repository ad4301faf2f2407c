/*
 * Shows two bonus buttons until the PlayerPrefs "bonus" flag is "1". but0 sets that flag, stores 3
 * under Truck25 and adds 10000 to TotalCoins, then reloads the current scene so that Start hides
 * the buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;

public class bonus : MonoBehaviour {

    public GameObject but;
    public GameObject but1;

	void Start () {
        // A missing key, or any value other than "0" or "1", matches no case and leaves both
        // buttons in their scene state.
        switch (PlayerPrefs.GetString("bonus"))
        {

            case "0":

                but.SetActive(true);
                but1.SetActive(true);
          
                break;

            case "1":
                but.SetActive(false);
                but1.SetActive(false);
                
                break;

        }
    }

    public void AddCoins(int coins)
    {
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins", 0) + coins);
    }

    public void but0()
    {
        PlayerPrefs.SetString("bonus", "1");
        PlayerPrefs.SetInt("Truck25", 3);
        AddCoins(10000);
        restart();
    }

    public void restart ()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
}
