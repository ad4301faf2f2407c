/*
 * Runs a garage screen in Unity for choosing and buying cars, buying and installing parts for each
 * car, painting parts, and tracking level and experience. All of this state is kept in
 * ObscuredPrefs keys. Awake creates missing keys with starting values, Start reads them into
 * fields and lays out the panels, and LateUpdate reads balances and level again every frame to
 * decide which prices and buttons show. UI buttons call Next, Previus, poisk, _Install, _Back and
 * the two buy methods. These change the shared state that LateUpdate reads: the Shop flag (cars
 * when false, parts when true), PlayerID, the current category item and the part index i.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class Shops : MonoBehaviour
{
    [Header("PlayerObj")]
    public GameObject[] Player;
    /// <summary>
    /// Value written under a car's ownership key when it is bought. A car counts as owned when its
    /// stored key equals this number.
    /// </summary>
    public int PlayerSavePrefs;
    public int[] PriceMoneyPlayer;
    public int[] PriceCristalPlayer;
    public int[] RecuireLVLPlayer;
    public int PlayerID;
    /// <summary>
    /// Last valid car index, not a count. Next wraps to 0 only after PlayerID passes it, and
    /// Previus wraps back to it, so with five cars it should be 4.
    /// </summary>
    public int MaxPlayerElements;
    [Header("ItemData")]
    public TestItem item;
    public TestItem Fakeitem;
    /// <summary>
    /// Index of the current part inside item.item. Next and Previus keep it in step with item.i,
    /// and _Back and _Install reset it to 0.
    /// </summary>
    public int i;
    public int RecuireLVL;
    /// <summary>
    /// Mode switch: false browses cars and true browses parts. Start, the browse, install and buy
    /// methods, and LateUpdate all branch on it.
    /// </summary>
    public bool Shop;
    public int PriceMoney;
    public int PriceCristal;
    public Text Protection;
    public Text CarName;
    public Text ItemInfo;
    [Header("От Мамкиных Хакеров")]
    public string Money;
    public string Cristal;
    /// <summary>
    /// Balances cached by LateUpdate each frame. The buy methods compare prices against these
    /// values and do not read the prefs again.
    /// </summary>
    public int _MoneyCol;
    public int _CristalCol;
    [Header("UI")]
    public Text _Money;
    public Text _Cristal;
    public GameObject SelectItems;
    public GameObject InterfaceItems;
    public GameObject OnCustomize;
    public Button Left;
    public Button Righs;
    public Button BuyM;
    public Button BuyC;
    public Button Install;
    public Button Back;
    public Button BackToMain;
    public Button StartMap;
    public Text pricemoney;
    public Text pricecristal;
    public Text Info;
    public Text Lvl;
    public Text Exp;
    [Header("Color")]
    public bool IsColor;
    /// <summary>
    /// Index of the decal and vinyl texture pair. Next and Previus cycle it through 0 to 4, so a
    /// colour part needs at least five entries in Naklei and Vinil.
    /// </summary>
    int Color_I;
    /// <summary>
    /// Red, green and blue sliders in that order, on the 0 to 255 scale of Color32. poisk writes
    /// indexes 0 to 2 directly, so at least three sliders are needed.
    /// </summary>
    public Slider[] ColorRGB;
    public Color Col;
    /// <summary>
    /// Hex text of the paint, saved to PlayerPrefs by _Back.
    /// </summary>
    public string _Color;
    bool displayAlpha;
    /// <summary>
    /// Slider values recorded when a colour part is opened. LateUpdate compares the sliders against
    /// them to tell whether the user has moved one.
    /// </summary>
    float r;
    float g;
    float b;
    [Header("LVL System")]
    int _LVL;
    public int vCurrExp;
    /// <summary>
    /// XP needed to leave the current level, stored under ExpLeft.
    /// </summary>
    public int vExpLeft;
    public Slider xpbar;
    public int lvl;
    /// <summary>
    /// Base of the threshold formula in LvlUp; vExpMod below is its growth factor.
    /// </summary>
    public int vExpBase = 10;
    public float vExpMod = 1.15f;
    /// <summary>
    /// Creates each persisted key with its starting value if it is absent, before Start reads them;
    /// existing values are kept. Money starts at 5000, crystals at 5, level at 1, XP at 0 and the
    /// first threshold at 50. The first car's ownership key gets 3, which marks that car owned only
    /// if PlayerSavePrefs is also 3.
    /// </summary>
    private void Awake()
    {
        if (ObscuredPrefs.HasKey("SelectPlayer")) { ObscuredPrefs.GetInt("SelectPlayer"); }
        else { ObscuredPrefs.SetInt("SelectPlayer", 0); }
        if (ObscuredPrefs.HasKey(Player[0].GetComponent<NameCAR>().Name + 0)) { ObscuredPrefs.GetInt(Player[0].GetComponent<NameCAR>().Name + 0); }
        else { ObscuredPrefs.SetInt(Player[0].GetComponent<NameCAR>().Name + 0, 3); }
        if (ObscuredPrefs.HasKey(Money)) { ObscuredPrefs.GetInt(Money); }
        else { ObscuredPrefs.SetInt(Money, 5000); }
        if (ObscuredPrefs.HasKey(Cristal)) { ObscuredPrefs.GetInt(Cristal); }
        else { ObscuredPrefs.SetInt(Cristal, 5); }
        if (ObscuredPrefs.HasKey("LVL")) { ObscuredPrefs.GetInt("LVL"); }
        else { ObscuredPrefs.SetInt("LVL", 1); }
        if (ObscuredPrefs.HasKey("XP")) { ObscuredPrefs.GetInt("XP"); }
        else { ObscuredPrefs.SetInt("XP", 0); }
        if (ObscuredPrefs.HasKey("ExpLeft")) { ObscuredPrefs.GetInt("ExpLeft"); }
        else { ObscuredPrefs.SetInt("ExpLeft", 50); }
        if (ObscuredPrefs.HasKey("Point")) { ObscuredPrefs.GetInt("Point"); }
        else { ObscuredPrefs.SetInt("Point", 0); }
    }
    /// <summary>
    /// Adds e XP, saves it and refreshes the counter and bar right away, then lets Lups decide
    /// whether a level is reached. The bar's maximum is set again because the threshold changes on
    /// level-up.
    /// </summary>
    public void GainExp(int e)
    {
        vCurrExp += e;
        ObscuredPrefs.SetInt("XP", vCurrExp);
        Exp.text = vCurrExp + " / " + vExpLeft;
        xpbar.maxValue = vExpLeft;
        xpbar.value = vCurrExp;
        Lups();
    }
    /// <summary>
    /// Levels up only when XP has reached the threshold. Equality counts, so 50 of 50 levels up.
    /// </summary>
    void Lups()
    {
        if (vCurrExp >= vExpLeft)
        {
            LvlUp();
        }
    }
    /// <summary>
    /// Carries the surplus XP into the next level, then sets the threshold to floor(vExpBase ×
    /// vExpMod^_LVL) using the new level. With base 10 and factor 1.15, reaching level 2 gives
    /// floor(13.225) = 13, and level 3 gives floor(15.21) = 15. It pays _LVL × 150 money, so
    /// reaching level 2 pays 300, and adds one point. The call to Lups at the end repeats this
    /// while the surplus still covers the new threshold, so one large gain can pass several levels.
    /// </summary>
    void LvlUp()
    {
        vCurrExp -= vExpLeft;
        _LVL = _LVL + 1;
        float s = Mathf.Pow(vExpMod, _LVL);
        vExpLeft = (int)Mathf.Floor(vExpBase * s);
        Exp.text = vCurrExp + " / " + vExpLeft;
        xpbar.maxValue = vExpLeft;
        xpbar.value = vCurrExp;
        Lvl.text = _LVL + "";
        ObscuredPrefs.SetInt(Money, ObscuredPrefs.GetInt(Money) + (_LVL * 150));
        ObscuredPrefs.SetInt("XP", vCurrExp);
        // The stored level is raised by one instead of being overwritten with _LVL. Both move by
        // one here, and Start loads _LVL from the same key, so they stay equal.
        ObscuredPrefs.SetInt("LVL", ObscuredPrefs.GetInt("LVL") + 1);
        ObscuredPrefs.SetInt("ExpLeft", vExpLeft);
        ObscuredPrefs.SetInt("Point", ObscuredPrefs.GetInt("Point") + 1);
        Lups();
    }
    void Start()
    {
        // Hides all cars, then shows only the saved selection. A saved index at or beyond
        // Player.Length throws here.
        for (int i = 0; i < Player.Length; i++)
        {
            Player[i].SetActive(false);
        }
        PlayerID = ObscuredPrefs.GetInt("SelectPlayer");
        Player[PlayerID].SetActive(true);
        _Money.text = "" + ObscuredPrefs.GetInt(Money);
        _Cristal.text = "" + ObscuredPrefs.GetInt(Cristal);
        _LVL = ObscuredPrefs.GetInt("LVL");
        vCurrExp = ObscuredPrefs.GetInt("XP");
        vExpLeft = ObscuredPrefs.GetInt("ExpLeft");
        Exp.text = vCurrExp + " / " + vExpLeft;
        Lvl.text = "" + _LVL;
        xpbar.maxValue = vExpLeft;
        xpbar.value = vCurrExp;
        ItemInfo.text = "";
        // The starting value of Shop picks the first layout: true opens the part-category menu,
        // false opens car selection.
        if (Shop == true)
        {
            OnCustomize.SetActive(false);
            SelectItems.SetActive(true);
            InterfaceItems.SetActive(false);
            Left.gameObject.SetActive(false);
            Righs.gameObject.SetActive(false);
            BuyM.gameObject.SetActive(false);
            BuyC.gameObject.SetActive(false);
            Install.gameObject.SetActive(false);
            Back.gameObject.SetActive(false);
            BackToMain.gameObject.SetActive(true);
            StartMap.gameObject.SetActive(false);
            ItemInfo.text = "";
        }
        else
        {
            OnCustomize.SetActive(true);
            SelectItems.SetActive(false);
            InterfaceItems.SetActive(true);
            Left.gameObject.SetActive(true);
            Righs.gameObject.SetActive(true);
            BuyM.gameObject.SetActive(false);
            BuyC.gameObject.SetActive(false);
            Install.gameObject.SetActive(false);
            Back.gameObject.SetActive(false);
            BackToMain.gameObject.SetActive(false);
            StartMap.gameObject.SetActive(true);
        }
        // Applies any level-up still pending in the saved XP. LvlUp keeps repeating while XP stays
        // at or above the new threshold.
        if (vCurrExp >= vExpLeft)
        {
            LvlUp();
        }
    }
    public void SocialMedia(string Url)
    {
        Application.OpenURL(Url);
    }
    /// <summary>
    /// Grants a fixed 3 XP through GainExp, so level-ups and rewards follow as usual.
    /// </summary>
    public void sss()
    {
        GainExp(3);
    }
    /// <summary>
    /// Opens the part list of the category whose ItemName equals Name. It searches every loaded
    /// TestItem and keeps the last match; with no match, item keeps its previous value. The loop's
    /// i is local, so the search leaves the field i untouched. Afterwards it restores the
    /// category's remembered index, loads the prices, level requirement and stats, and switches the
    /// panels to part browsing.
    /// </summary>
    public void poisk(string Name)
    {
        TestItem[] allObject = FindObjectsOfType<TestItem>();
        for (int i = 0; i < allObject.Length; i++)
        {
            if (Name == allObject[i].ItemName)
            {
                item = allObject[i];
            }
        }
        // Seeds the ownership key of the part at the field i with 0 when the key is absent. It
        // uses i as it stands at this point, before the next line refreshes it from item.i.
        if (ObscuredPrefs.HasKey(item.PlayerName + item.ItemName + item.item[i].Name)) { ObscuredPrefs.GetInt(item.PlayerName + item.ItemName + item.item[i].Name); }
        else { ObscuredPrefs.SetInt(item.PlayerName + item.ItemName + item.item[i].Name, 0); }
        i = item.i;
        RecuireLVL = item.item[i].RecuireLVL;
        PriceMoney = item.item[i].PriceMoney;
        PriceCristal = item.item[i].PriceCristal;
        ItemInfo.text = item.item[i].Stats + "";
        OnCustomize.SetActive(false);
        SelectItems.SetActive(false);
        InterfaceItems.SetActive(true);
        Install.gameObject.SetActive(true);
        Back.gameObject.SetActive(true);
        BackToMain.gameObject.SetActive(false);
        StartMap.gameObject.SetActive(false);
        Left.gameObject.SetActive(true);
        Righs.gameObject.SetActive(true);
        // Colour categories are painted instead of bought part by part. The buy buttons stay
        // hidden until LateUpdate sees a slider move.
        if (item.IsColor == true)
        {
            BuyM.gameObject.SetActive(false);
            BuyC.gameObject.SetActive(false);
            for (int c = 0; c < ColorRGB.Length; c++)
            {
                ColorRGB[c].gameObject.SetActive(true);
                // The material colour converts to Color32, so each channel lands on its slider as
                // a whole number from 0 to 255. The same values go into r, g and b as the
                // baseline. Setting IsColor makes LateUpdate start applying the sliders.
                Color32 cc = item.item[i].item[0].GetComponent<MeshRenderer>().material.color;
                ColorRGB[0].value = cc.r;
                ColorRGB[1].value = cc.g;
                ColorRGB[2].value = cc.b;
                IsColor = true;
                r = ColorRGB[0].value;
                g = ColorRGB[1].value;
                b = ColorRGB[2].value;
            }
        }
        else
        {
            BuyM.gameObject.SetActive(true);
            BuyC.gameObject.SetActive(true);
            for (int c = 0; c < ColorRGB.Length; c++)
            {
                ColorRGB[c].gameObject.SetActive(false);
                IsColor = false;
            }
        }
    }
    /// <summary>
    /// Steps backwards through whatever the current mode browses: decal sets, the parts of the
    /// category, or cars.
    /// </summary>
    public void Previus()
    {
        if (Shop == true)
        {
            if (item.IsColor == true)
            {
                // Wraps from below 0 to 4, the last of five texture pairs. The decal mask and the
                // main texture of the part's first object are swapped together.
                Color_I = Color_I - 1;
                if (Color_I <= -1)
                {
                    Color_I = 4;
                }
                item.item[i].item[0].GetComponent<MeshRenderer>().material.SetTexture("_MaskLogo", item.item[i].Naklei[Color_I]);
                item.item[i].item[0].GetComponent<MeshRenderer>().material.SetTexture("_MainTex", item.item[i].Vinil[Color_I]);
            }
            else
            {
                // Hides the objects of the part being left before stepping, so only the new part's
                // objects are visible.
                if (item.item[i].item.Length > 0)
                {
                    for (int c = 0; c < item.item[i].item.Length; c++)
                    {
                        item.item[i].item[c].SetActive(false);
                    }
                }
                i = i - 1;
                if (i <= -1)
                {
                    // item.Elements is treated as the last valid index, so stepping back from 0
                    // lands on it.
                    i = item.Elements;
                }
                // Written back so that poisk reopens this category on the same part.
                item.i = i;
                RecuireLVL = item.item[i].RecuireLVL;
                PriceMoney = item.item[i].PriceMoney;
                PriceCristal = item.item[i].PriceCristal;
                ItemInfo.text = item.item[i].Stats + "";
                for (int c = 0; c < item.item[i].item.Length; c++)
                {
                    item.item[i].item[c].SetActive(true);
                }
                PriceMoney = item.item[i].PriceMoney;
                PriceCristal = item.item[i].PriceCristal;
            }
        }
        else
        {
            // This loop's i is local and leaves the part index untouched. The new car is not
            // activated here; LateUpdate turns Player[PlayerID] on every frame.
            for (int i = 0; i < Player.Length; i++)
            {
                Player[i].SetActive(false);
            }
            PlayerID = PlayerID - 1;
            if (PlayerID <= -1)
            {
                PlayerID = MaxPlayerElements;
            }
            // Lets the newly chosen car be controlled but keeps its engine off. LateUpdate sets
            // the same two flags every frame.
            Player[PlayerID].gameObject.GetComponent<RCC_CarControllerV3>().canControl = true;
            Player[PlayerID].gameObject.GetComponent<RCC_CarControllerV3>().engineRunning = false;
        }
    }
    /// <summary>
    /// Loads the scene named Map with the legacy Application.LoadLevel call.
    /// </summary>
    public void _StartMap(string Map)
    {
        Application.LoadLevel(Map);
    }
    /// <summary>
    /// Enters part mode at the category menu. The category that matches NamesFake, with the last
    /// match winning, becomes item; poisk replaces it when the user picks a category.
    /// </summary>
    public void _OnCustomize(string NamesFake)
    {
        TestItem[] allObject = FindObjectsOfType<TestItem>();
        for (int i = 0; i < allObject.Length; i++)
        {
            if (NamesFake == allObject[i].ItemName)
            {
                item = allObject[i];
            }
        }
        Shop = true;
        OnCustomize.SetActive(false);
        SelectItems.SetActive(true);
        InterfaceItems.SetActive(false);
        Left.gameObject.SetActive(false);
        Righs.gameObject.SetActive(false);
        BuyM.gameObject.SetActive(false);
        BuyC.gameObject.SetActive(false);
        Install.gameObject.SetActive(false);
        Back.gameObject.SetActive(false);
        BackToMain.gameObject.SetActive(true);
        StartMap.gameObject.SetActive(false);
    }
    /// <summary>
    /// Mirrors Previus. The colour index wraps from 4 to 0, the part index from item.Elements to 0,
    /// and the car index from MaxPlayerElements to 0.
    /// </summary>
    public void Next()
    {
        if (Shop == true)
        {
            if (item.IsColor == true)
            {
                Color_I = Color_I + 1;
                if (Color_I >= 5)
                {
                    Color_I = 0;
                }
                item.item[i].item[0].GetComponent<MeshRenderer>().material.SetTexture("_MaskLogo", item.item[i].Naklei[Color_I]);
                item.item[i].item[0].GetComponent<MeshRenderer>().material.SetTexture("_MainTex", item.item[i].Vinil[Color_I]);
            }
            else
            {
                if (item.item[i].item.Length > 0)
                {
                    for (int c = 0; c < item.item[i].item.Length; c++)
                    {
                        item.item[i].item[c].SetActive(false);
                    }
                }
                i = i + 1;
                // i can equal item.Elements, so item.item needs Elements + 1 entries.
                if (i > item.Elements)
                {
                    i = 0;
                }
                item.i = i;
                RecuireLVL = item.item[i].RecuireLVL;
                PriceMoney = item.item[i].PriceMoney;
                PriceCristal = item.item[i].PriceCristal;
                ItemInfo.text = item.item[i].Stats + "";
                for (int c = 0; c < item.item[i].item.Length; c++)
                {
                    item.item[i].item[c].SetActive(true);
                }
                PriceMoney = item.item[i].PriceMoney;
                PriceCristal = item.item[i].PriceCristal;
            }
        }
        else
        {
            for (int i = 0; i < Player.Length; i++)
            {
                Player[i].SetActive(false);
            }
            PlayerID = PlayerID + 1;
            if (PlayerID > MaxPlayerElements)
            {
                PlayerID = 0;
            }
            Player[PlayerID].gameObject.GetComponent<RCC_CarControllerV3>().canControl = true;
            Player[PlayerID].gameObject.GetComponent<RCC_CarControllerV3>().engineRunning = false;
        }
    }
    /// <summary>
    /// In part mode, records the current part index as installed for this car and category, then
    /// closes the part view. In car mode, saves the browsed car as the selection and returns to the
    /// car menu.
    /// </summary>
    public void _Install()
    {
        if (Shop == true)
        {
            // Must run before _Back, which resets i to 0 and replaces item with Fakeitem; after
            // that the key would be built from the placeholder. LateUpdate compares this stored
            // index with i to hide Install for the part already fitted.
            ObscuredPrefs.SetInt(item.PlayerName + item.ItemName, i);
            // A colour category saves its paint and decal and leaves the sliders, as Back does.
            _Back();
            ItemInfo.text = "";
            RecuireLVL = 0;
            i = 0;
            item = Fakeitem;
            OnCustomize.SetActive(false);
            SelectItems.SetActive(true);
            InterfaceItems.SetActive(false);
            Left.gameObject.SetActive(false);
            Righs.gameObject.SetActive(false);
            BuyM.gameObject.SetActive(false);
            BuyC.gameObject.SetActive(false);
            Install.gameObject.SetActive(false);
            Back.gameObject.SetActive(false);
            BackToMain.gameObject.SetActive(true);
            StartMap.gameObject.SetActive(false);
            // Calls NewPronection on the displayed car's RCC_CarControllerV3 after the new part
            // has been saved.
            Player[PlayerID].gameObject.GetComponent<RCC_CarControllerV3>().NewPronection();
        }
        else
        {
            // LateUpdate compares PlayerID with this key to hide Install and to show Customize and
            // StartMap for the selected car.
            ObscuredPrefs.SetInt("SelectPlayer", PlayerID);
            OnCustomize.SetActive(true);
            SelectItems.SetActive(false);
            InterfaceItems.SetActive(false);
            Left.gameObject.SetActive(true);
            Righs.gameObject.SetActive(true);
            BuyM.gameObject.SetActive(false);
            BuyC.gameObject.SetActive(false);
            Install.gameObject.SetActive(false);
            Back.gameObject.SetActive(false);
            BackToMain.gameObject.SetActive(false);
            StartMap.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Leaves part mode for the car selection layout; item and i keep their values.
    /// </summary>
    public void _BackToMain()
    {
        Shop = false;
        OnCustomize.SetActive(true);
        SelectItems.SetActive(false);
        InterfaceItems.SetActive(true);
        Left.gameObject.SetActive(true);
        Righs.gameObject.SetActive(true);
        BuyM.gameObject.SetActive(false);
        BuyC.gameObject.SetActive(false);
        Install.gameObject.SetActive(false);
        Back.gameObject.SetActive(false);
        BackToMain.gameObject.SetActive(false);
        StartMap.gameObject.SetActive(true);
    }
    public void Quit()
    {
        Application.Quit();
    }
    /// <summary>
    /// Closes the part view and returns to the category menu. For a colour part it writes the decal
    /// index and hex colour under the car's PlayerName plus "Naklei" or "Color", with plain
    /// PlayerPrefs instead of ObscuredPrefs. It then resets the editing state, points item at
    /// Fakeitem and hides the sliders.
    /// </summary>
    public void _Back()
    {
        if (IsColor == true)
        {
            PlayerPrefs.SetInt(item.PlayerName + "Naklei", Color_I);
            PlayerPrefs.SetString(item.PlayerName + "Color", _Color);
        }
        IsColor = false;
        RecuireLVL = 0;
        i = 0;
        item = Fakeitem;
        ItemInfo.text = "";
        OnCustomize.SetActive(false);
        SelectItems.SetActive(true);
        InterfaceItems.SetActive(false);
        Left.gameObject.SetActive(false);
        Righs.gameObject.SetActive(false);
        BuyM.gameObject.SetActive(false);
        BuyC.gameObject.SetActive(false);
        Install.gameObject.SetActive(false);
        Back.gameObject.SetActive(false);
        BackToMain.gameObject.SetActive(true);
        StartMap.gameObject.SetActive(false);
        for (int c = 0; c < ColorRGB.Length; c++)
        {
            ColorRGB[c].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Buys the current part, or the current car in car mode, with money. The balance checked is
    /// _MoneyCol, cached by LateUpdate on the last frame, and equality is enough: 5000 less a 1200
    /// price leaves 3800. On success the ownership key is set to ItemSavePrefs or PlayerSavePrefs,
    /// which LateUpdate then reads as owned. Otherwise Info shows "No Money".
    /// </summary>
    public void _BuyMoney()
    {
        if (Shop == true)
        {
            if (_MoneyCol >= item.item[i].PriceMoney)
            {
                ObscuredPrefs.SetInt(Money, ObscuredPrefs.GetInt(Money) - item.item[i].PriceMoney);
                ObscuredPrefs.SetInt(item.PlayerName + item.ItemName + item.item[i].Name, item.ItemSavePrefs);
            }
            else
            {
                Info.text = "No Money";
            }
        }
        else
        {
            // A car's key joins its NameCAR name with its index, the same pattern Awake uses to
            // seed the first car with index 0.
            if (_MoneyCol >= PriceMoneyPlayer[PlayerID])
            {
                ObscuredPrefs.SetInt(Money, ObscuredPrefs.GetInt(Money) - PriceMoneyPlayer[PlayerID]);
                ObscuredPrefs.SetInt(Player[PlayerID].GetComponent<NameCAR>().Name + PlayerID, PlayerSavePrefs);
            }
            else
            {
                Info.text = "No Money";
            }
        }
    }
    /// <summary>
    /// Same as _BuyMoney but for crystals: it checks against _CristalCol and reports "No Cristal"
    /// when the balance is short.
    /// </summary>
    public void _BuyCristal()
    {
        if (Shop == true)
        {
            if (_CristalCol >= item.item[i].PriceCristal)
            {
                ObscuredPrefs.SetInt(Cristal, ObscuredPrefs.GetInt(Cristal) - item.item[i].PriceCristal);
                ObscuredPrefs.SetInt(item.PlayerName + item.ItemName + item.item[i].Name, item.ItemSavePrefs);
            }
            else
            {
                Info.text = "No Cristal";
            }
        }
        else
        {
            if (_CristalCol >= PriceCristalPlayer[PlayerID])
            {
                ObscuredPrefs.SetInt(Cristal, ObscuredPrefs.GetInt(Cristal) - PriceCristalPlayer[PlayerID]);
                ObscuredPrefs.SetInt(Player[PlayerID].GetComponent<NameCAR>().Name + PlayerID, PlayerSavePrefs);
            }
            else
            {
                Info.text = "No Cristal";
            }
        }
    }
    /// <summary>
    /// Runs after every Update and rebuilds the screen from stored state each frame. Buttons and
    /// prices therefore follow purchases, installs and level changes without other methods setting
    /// them.
    /// </summary>
    void LateUpdate()
    {
        _MoneyCol = ObscuredPrefs.GetInt(Money);
        _CristalCol = ObscuredPrefs.GetInt(Cristal);
        _Money.text = "" + _MoneyCol;
        _Cristal.text = "" + _CristalCol;
        // Activates the browsed car again each frame. Next and Previus only hide cars, so this
        // line is what shows the new one.
        Player[PlayerID].SetActive(true);
        Protection.text = "PROTECTION " + Player[PlayerID].GetComponent<RCC_CarControllerV3>().maxHealth + "";
        CarName.text = "CAR : " + Player[PlayerID].GetComponent<NameCAR>().Name;
        // Level used for the requirement checks below. It is capped at 30; at the cap the XP
        // counter and bar are hidden and the level text is fixed at 30.
        int LVL = ObscuredPrefs.GetInt("LVL");
		if (LVL >= 30) { LVL = 30; Exp.gameObject.SetActive(false); Lvl.text = "30"; xpbar.gameObject.SetActive(false);}
		Player[PlayerID].gameObject.GetComponent<RCC_CarControllerV3> ().canControl = true;
		Player[PlayerID].gameObject.GetComponent<RCC_CarControllerV3>().engineRunning = false;
		if (IsColor == true)
        {
            // _Color is taken from Col before Col is rebuilt from the sliders, so it holds the
            // colour applied on the previous frame.
            _Color = ColorToHex(Col);
            // Slider values are floats, so dividing by 255 gives 0 to 1; a slider at 128 becomes
            // about 0.502. The result colours the first object of the current part.
            Col = new Color(ColorRGB[0].value / 255, ColorRGB[1].value / 255, ColorRGB[2].value / 255);
            item.item[i].item[0].GetComponent<MeshRenderer>().material.color = Col;
            // Moving any channel away from its opening value shows Buy, Install and Back. The Shop
            // branch below runs in the same frame and sets BuyM, BuyC and Install again, so its
            // choice is what stays on screen for those three.
            if (r != ColorRGB[0].value)
            {
                BuyM.gameObject.SetActive(true);
                BuyC.gameObject.SetActive(true);
                Install.gameObject.SetActive(true);
                Back.gameObject.SetActive(true);
            }
            if (g != ColorRGB[1].value)
            {
                BuyM.gameObject.SetActive(true);
                BuyC.gameObject.SetActive(true);
                Install.gameObject.SetActive(true);
                Back.gameObject.SetActive(true);
            }
            if (b != ColorRGB[2].value)
            {
                BuyM.gameObject.SetActive(true);
                BuyC.gameObject.SetActive(true);
                Install.gameObject.SetActive(true);
                Back.gameObject.SetActive(true);
            }
        }
        if (Shop == true)
        {
            // Seeds a key built from the category's own Name with 0 if absent. The ownership
            // checks below read the per-part key instead.
            if (ObscuredPrefs.HasKey(item.PlayerName + item.ItemName + item.Name)) { ObscuredPrefs.GetInt(item.PlayerName + item.ItemName + item.Name); }
            else { ObscuredPrefs.SetInt(item.PlayerName + item.ItemName + item.Name, 0); }
            // Level met. An owned part hides prices and buying and offers Install only when it
            // differs from the stored installed index. An unowned part shows the prices chosen by
            // its currency flags.
            if (LVL >= RecuireLVL)
            {
                if (ObscuredPrefs.GetInt(item.PlayerName + item.ItemName + item.item[i].Name) == item.ItemSavePrefs)
                {
                    Info.text = "";
                    Info.gameObject.SetActive(false);
                    pricemoney.enabled = false;
                    pricecristal.enabled = false;
                    BuyM.gameObject.SetActive(false);
                    BuyC.gameObject.SetActive(false);
                    if (i == ObscuredPrefs.GetInt(item.PlayerName + item.ItemName))
                    {
                        Install.gameObject.SetActive(false);
                    }
                    else
                    {
                        Install.gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (item.item[i].onlyctistal == true)
                    {
                        pricemoney.enabled = false;
                        pricecristal.enabled = true;
                        pricecristal.text = "" + item.item[i].PriceCristal;
                        BuyM.gameObject.SetActive(false);
                        BuyC.gameObject.SetActive(true);
                        Install.gameObject.SetActive(false);
                    }
                    if (item.item[i].onlymoney == true)
                    {
                        pricemoney.enabled = true;
                        pricecristal.enabled = false;
                        pricemoney.text = "" + item.item[i].PriceMoney;
                        BuyM.gameObject.SetActive(true);
                        BuyC.gameObject.SetActive(false);
                        Install.gameObject.SetActive(false);
                    }
                    // A part with neither flag, or with both, sells for either currency. A part with
                    // one flag keeps the single price and button set above.
                    if (item.item[i].onlymoney == false && item.item[i].onlyctistal == false)
                    {
                        pricemoney.enabled = true;
                        pricecristal.enabled = true;
                        pricecristal.text = "" + item.item[i].PriceCristal;
                        pricemoney.text = "" + item.item[i].PriceMoney;
                        BuyM.gameObject.SetActive(true);
                        BuyC.gameObject.SetActive(true);
                        Install.gameObject.SetActive(false);
                    }
                    else if (item.item[i].onlymoney == true && item.item[i].onlyctistal == true)
                    {
                        pricemoney.enabled = true;
                        pricecristal.enabled = true;
                        pricecristal.text = "" + item.item[i].PriceCristal;
                        pricemoney.text = "" + item.item[i].PriceMoney;
                        BuyM.gameObject.SetActive(true);
                        BuyC.gameObject.SetActive(true);
                        Install.gameObject.SetActive(false);
                    }
                    Info.text = "";
                    Info.gameObject.SetActive(false);
                }
            }
            else
            {
                // Level not met. Owned parts can still be installed. Unowned parts show "NEED n
                // LVL"; crystal-only parts can still be bought with crystals, while the rest hide
                // purchase and leave only browsing and Back.
                if (ObscuredPrefs.GetInt(item.PlayerName + item.ItemName + item.item[i].Name) == item.ItemSavePrefs)
                {
                    Info.text = "";
                    Info.gameObject.SetActive(false);
                    pricemoney.enabled = false;
                    pricecristal.enabled = false;
                    BuyM.gameObject.SetActive(false);
                    BuyC.gameObject.SetActive(false);
                    if (i == ObscuredPrefs.GetInt(item.PlayerName + item.ItemName))
                    {
                        Install.gameObject.SetActive(false);
                    }
                    else
                    {
                        Install.gameObject.SetActive(true);
                    }
                }
                else
                {
                    Info.text = "NEED " + RecuireLVL + " LVL";
                    Info.gameObject.SetActive(true);
                    if (item.item[i].onlyctistal == true)
                    {
                        pricemoney.enabled = false;
                        pricecristal.enabled = true;
                        pricecristal.text = "" + item.item[i].PriceCristal;
                        BuyM.gameObject.SetActive(false);
                        BuyC.gameObject.SetActive(true);
                        Install.gameObject.SetActive(false);
                    }
                    else
                    {
                        OnCustomize.SetActive(false);
                        SelectItems.SetActive(false);
                        InterfaceItems.SetActive(false);
                        Left.gameObject.SetActive(true);
                        Righs.gameObject.SetActive(true);
                        BuyM.gameObject.SetActive(false);
                        BuyC.gameObject.SetActive(false);
                        Install.gameObject.SetActive(false);
                        Back.gameObject.SetActive(true);
                        BackToMain.gameObject.SetActive(false);
                        StartMap.gameObject.SetActive(false);
                    }
                }
            }
        }
        else
        {
            // Car mode follows the same pattern. An owned car that is selected shows Customize and
            // StartMap, an owned car that is not selected offers Install, and an unowned car shows
            // both prices when the level is met.
            if (LVL >= RecuireLVLPlayer[PlayerID])
            {
                if (ObscuredPrefs.GetInt(Player[PlayerID].GetComponent<NameCAR>().Name + PlayerID) == PlayerSavePrefs)
                {
                    Info.text = "";
                    Info.gameObject.SetActive(false);
                    pricemoney.enabled = false;
                    pricecristal.enabled = false;
                    BuyM.gameObject.SetActive(false);
                    BuyC.gameObject.SetActive(false);
                    InterfaceItems.SetActive(true);
                    if (PlayerID == ObscuredPrefs.GetInt("SelectPlayer"))
                    {
                        Install.gameObject.SetActive(false);
                        OnCustomize.SetActive(true);
                        StartMap.gameObject.SetActive(true);
                    }
                    else
                    {
                        Install.gameObject.SetActive(true);
                        OnCustomize.SetActive(false);
                        StartMap.gameObject.SetActive(false);
                    }
                }
                else
                {
                    pricemoney.enabled = true;
                    pricecristal.enabled = true;
                    pricecristal.text = "" + PriceCristalPlayer[PlayerID];
                    pricemoney.text = "" + PriceMoneyPlayer[PlayerID];
                    BuyM.gameObject.SetActive(true);
                    BuyC.gameObject.SetActive(true);
                    Install.gameObject.SetActive(false);
                    OnCustomize.SetActive(false);
                    StartMap.gameObject.SetActive(false);
                    Info.text = "";
                    Info.gameObject.SetActive(false);
                }
            }
            else
            {
                if (ObscuredPrefs.GetInt(Player[PlayerID].GetComponent<NameCAR>().Name + PlayerID) == PlayerSavePrefs)
                {
                    Info.gameObject.SetActive(false);
                    Info.text = "";
                    pricemoney.enabled = false;
                    pricecristal.enabled = false;
                    BuyM.gameObject.SetActive(false);
                    BuyC.gameObject.SetActive(false);
                    InterfaceItems.SetActive(true);
                    if (PlayerID == ObscuredPrefs.GetInt("SelectPlayer"))
                    {
                        Install.gameObject.SetActive(false);
                        OnCustomize.SetActive(true);
                        StartMap.gameObject.SetActive(true);
                    }
                    else
                    {
                        Install.gameObject.SetActive(true);
                        OnCustomize.SetActive(false);
                        StartMap.gameObject.SetActive(false);
                    }
                }
                else
                {
                    // An unowned car below its required level can still be bought with crystals.
                    // With LVL 7 and RecuireLVLPlayer[PlayerID] at 10, the text reads "NEED 10
                    // LVL" and only the crystal price and button show.
                    Info.gameObject.SetActive(true);
                    Info.text = "NEED " + RecuireLVLPlayer[PlayerID] + " LVL";
                    pricemoney.enabled = false;
                    pricecristal.enabled = true;
                    pricecristal.text = "" + PriceCristalPlayer[PlayerID];
                    BuyM.gameObject.SetActive(false);
                    BuyC.gameObject.SetActive(true);
                    Install.gameObject.SetActive(false);
                    OnCustomize.SetActive(false);
                    StartMap.gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Formats each byte as two uppercase hex digits, so Color32(255, 128, 0) gives "#FF8000". When
    /// displayAlpha is set, the alpha byte follows, giving "#FF8000FF".
    /// </summary>
    string ColorToHex(Color32 color)
    {
        return displayAlpha ? string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", color.r, color.g, color.b, color.a) : string.Format("#{0:X2}{1:X2}{2:X2}", color.r, color.g, color.b);
    }
}
