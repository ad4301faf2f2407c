/*
 * A nickname colour shop in which id browses indices 0 to 17 of Colors. SelectColor previews the
 * colour and its price, and buycolor spends coins to store the chosen index under ColorNick.
 * ColorNick reapplies the stored colour, so leaving the shop or failing a purchase reverts the
 * preview. coin is a copy of TotalCoins read in Start and lowered locally on each purchase. Update
 * keeps id within 0..17 and shows or hides the up and down buttons at either end.
 */
using UnityEngine;
using UnityEngine.UI;


public class colorname : Photon.MonoBehaviour{

    /// <summary>
    /// Must hold at least 18 colours, since indices up to 17 are read.
    /// </summary>
    public Color[] Colors;
    public Text nickname;
    /// <summary>
    /// Index of the colour being previewed, or of the stored colour after ColorNick runs; buycolor
    /// saves this value.
    /// </summary>
    public int GetColors;
    /// <summary>
    /// Price of the previewed colour, set by SelectColor.
    /// </summary>
    public int coins;
    /// <summary>
    /// Coin count read at Start; buycolor compares the price with this value, not with a fresh read
    /// of TotalCoins.
    /// </summary>
    public int coin;
    public Text BuyCoins;
    public GameObject buybutton;
    public GameObject back;
    public Button but;
    public Image im;
    public GameObject buttonup1;
    public GameObject buttondown1;


   public int id;

	void Start ()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a new player starts on Colors[0].
        GetColors = PlayerPrefs.GetInt("ColorNick");
        id = GetColors;
        ColorNick();
        coin = PlayerPrefs.GetInt("TotalCoins");
        but.interactable = true;
        im.enabled = true;

    }

    public void buttonup()
    {
        id = id + 1; SelectColor();
    }

    public void buttondown()
    {
        id = id - 1; SelectColor();
    }


    void Update()
    {
        // At 17 or above, id is clamped to 17 and the up button is hidden. The checks split at
        // 16/17 and 0/1, so each frame exactly one state applies to each button.
        if (id >= 17)
        {
            id = 17;
            buttonup1.SetActive(false);
        }
        if (id <= 16)
        {

            buttonup1.SetActive(true);
        }

        if (id >= 1)
        {
            buttondown1.SetActive(true);
        }
        if (id <= 0)
        {
            id = 0;
            buttondown1.SetActive(false);
        }

    }

    /// <summary>
    /// Each index sets the preview colour, GetColors and the price. Prices rise in tiers: 0 is
    /// free, 1-2 cost 5000, 3-5 cost 15000, 6-7 cost 25000 and 8-17 cost 35000. An id outside 0..17
    /// matches no branch and changes nothing.
    /// </summary>
    public void SelectColor ()
    {
       

        if (id == 0)
        {
            nickname.color = Colors[0];
            GetColors = 0;
            coins = 0;
            BuyCoins.enabled = true;
            // The price stays 0, so buycolor succeeds for this entry whenever coin is not
            // negative.
            BuyCoins.text = "FREE";
        }

        if (id == 1)
        {
            nickname.color = Colors[1];
            GetColors = 1;
            coins = 5000;
            BuyCoins.enabled = true;
            BuyCoins.text = "" + coins;
        }

        if (id == 2)
        {
            nickname.color = Colors[2];
            GetColors = 2;
            coins = 5000;
            BuyCoins.enabled = true;
            BuyCoins.text = "" + coins;
        }

        if (id == 3)
        {
            nickname.color = Colors[3];
            GetColors = 3;
            coins = 15000;
            BuyCoins.enabled = true;
            BuyCoins.text = "" + coins;
        }

        if (id == 4)
        {
            nickname.color = Colors[4];
            GetColors = 4;
            coins = 15000;
            BuyCoins.enabled = true;
            BuyCoins.text = "" + coins;
        }

        if (id == 5)
        {
            nickname.color = Colors[5];
            GetColors = 5;
            coins = 15000;
            BuyCoins.enabled = true;
            BuyCoins.text = "" + coins;
        }

        if (id == 6)
        {
            nickname.color = Colors[6];
            GetColors = 6;
            coins = 25000;
            BuyCoins.enabled = true;
            BuyCoins.text = "" + coins;
        }

        if (id == 7)
        {
            nickname.color = Colors[7];
            GetColors = 7;
            coins = 25000;
            BuyCoins.enabled = true;
            BuyCoins.text = "" + coins;
        }

        if (id == 8)
        {
            nickname.color = Colors[8];
            GetColors = 8;
            coins = 35000;
            BuyCoins.enabled = true;
            BuyCoins.text = "" + coins;
        }

        if (id == 9)
        {
            nickname.color = Colors[9];
            GetColors = 9;
            coins = 35000;
            BuyCoins.enabled = true;
            BuyCoins.text = "" + coins;
        }

        if (id == 10)
        {
            nickname.color = Colors[10];
            GetColors = 10;
            coins = 35000;
            BuyCoins.enabled = true;
            BuyCoins.text = "" + coins;
        }

        if (id == 11)
        {
            nickname.color = Colors[11];
            GetColors = 11;
            coins = 35000;
            BuyCoins.enabled = true;
            BuyCoins.text = "" + coins;
        }

        if (id == 12)
        {
            nickname.color = Colors[12];
            GetColors = 12;
            coins = 35000;
            BuyCoins.enabled = true;
            BuyCoins.text = "" + coins;
        }


        if (id == 13)
        {
            nickname.color = Colors[13];
            GetColors = 13;
            coins = 35000;
            BuyCoins.enabled = true;
            BuyCoins.text = "" + coins;
        }

        if (id == 14)
        {
            nickname.color = Colors[14];
            GetColors = 14;
            coins = 35000;
            BuyCoins.enabled = true;
            BuyCoins.text = "" + coins;
        }

        if (id == 15)
        {
            nickname.color = Colors[15];
            GetColors = 15;
            coins = 35000;
            BuyCoins.enabled = true;
            BuyCoins.text = "" + coins;
        }
        if (id == 16)
        {
            nickname.color = Colors[16];
            GetColors = 16;
            coins = 35000;
            BuyCoins.enabled = true;
            BuyCoins.text = "" + coins;
        }
        if (id == 17)
        {
            nickname.color = Colors[17];
            GetColors = 17;
            coins = 35000;
            BuyCoins.enabled = true;
            BuyCoins.text = "" + coins;
        }

    }

    /// <summary>
    /// Subtracts the price from both the stored total and coin, then saves the previewed index. For
    /// example, coin 20000 buying id 3 (15000) leaves 5000 and hides the buy button. With coin 4000
    /// and id 1 (5000), the label shows NO MONEY and the preview reverts to the stored colour.
    /// </summary>
    public void buycolor ()
    {
        if (coin >= coins)
        {
            // TotalCoins is read again here rather than taken from coin, so the saved total and
            // coin can differ if TotalCoins changed after Start.
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins", 0) - coins);
            coin = coin - coins;
            PlayerPrefs.SetInt("ColorNick", GetColors);
            ColorNick();
            buybutton.SetActive(false);
        }
        else
        {
            BuyCoins.text = "NO MONEY";
            ColorNick();
        }

    }

    /// <summary>
    /// Closes the back panel and restores the stored colour, discarding any preview that was not
    /// bought.
    /// </summary>
    public void Back ()
    {
        back.SetActive(false);
        ColorNick();
        but.interactable = true;
        im.enabled = true;
    }

    /// <summary>
    /// Reads ColorNick from PlayerPrefs and applies that entry of Colors. A stored value outside
    /// 0..17 leaves the nickname colour unchanged. It also overwrites GetColors, so any preview
    /// index is lost.
    /// </summary>
    public void ColorNick ()
    {
        GetColors = PlayerPrefs.GetInt("ColorNick");

        if (GetColors == 0)
        {
            nickname.color = Colors[0];
        }
        if (GetColors == 1)
        {
            nickname.color = Colors[1];
        }
        if (GetColors == 2)
        {
            nickname.color = Colors[2];
        }
        if (GetColors == 3)
        {
            nickname.color = Colors[3];
        }
        if (GetColors == 4)
        {
            nickname.color = Colors[4];
        }
         
        if (GetColors == 5)
        {
            nickname.color = Colors[5];
        }
         if (GetColors == 6)
        {
            nickname.color = Colors[6];
        }
        if (GetColors == 7)
        {
            nickname.color = Colors[7];
        }
        if (GetColors == 8)
        {
            nickname.color = Colors[8];
        }
        if (GetColors == 9)
        {
            nickname.color = Colors[9];
        }
         
        if (GetColors == 10)
        {
            nickname.color = Colors[10];
        }
        if (GetColors == 11)
        {
            nickname.color = Colors[11];
        }
        if (GetColors == 12)
        {
            nickname.color = Colors[12];
        }
        if (GetColors == 13)
        {
            nickname.color = Colors[13];
        }
        if (GetColors == 14)
        {
            nickname.color = Colors[14];
        }
        if (GetColors == 15)
        {
            nickname.color = Colors[15];
        }
        if (GetColors == 16)
        {
            nickname.color = Colors[16];
        }
        if (GetColors == 17)
        {
            nickname.color = Colors[17];
        }

        

    }
}
