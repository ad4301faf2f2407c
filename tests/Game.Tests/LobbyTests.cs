/*
 * Exercises the lobby's money and cosmetics flows. These are buying a nick and its gradient
 * colours, promo codes, the one-time bonus and old-data migration, nick colour shopping, the
 * rewarded-video ladder and in-app purchases. Balances are kept in ObscuredPrefs under Money and
 * Cristal and read through the two properties, while older flows use plain PlayerPrefs such as
 * TotalCoins. Each builder seeds prefs first, wires the component's fields and loads it, and most
 * also step the host once, so start-up effects are visible before the first assert. Handlers not
 * called directly are reached by name with SendMessage.
 */
using System;
using System.Linq;
using AppodealAds.Unity.Api;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LobbyTests : SceneTest
{
    /// <summary>
    /// Read afresh on each access, so asserts see writes made by handlers between calls.
    /// </summary>
    static int Money { get { return ObscuredPrefs.GetInt("Money"); } }
    static int Cristal { get { return ObscuredPrefs.GetInt("Cristal"); } }

    /// <summary>
    /// Seeds money and the Subscribe flag before NickNames starts. RGB2 sliders get maxValue 255,
    /// so the second colour is set in 0..255 steps and 51 becomes 51/255 = 0.2. RGB1 keeps the
    /// default 0..1 range.
    /// </summary>
    static NickNames Nick(int money, int subscribe)
    {
        ObscuredPrefs.SetInt("Money", money);
        ObscuredPrefs.SetInt("Subscribe", subscribe);
        var go = Obj("nick");
        var n = go.AddComponent<NickNames>();
        n.Nick = Part<Text>();
        n.inputs = Part<InputField>();
        n.Info = Part<Text>("info");
        n.Info.enabled = false;
        n.GC = Part<GradientColor>();
        n.RGB1 = Parts<Slider>(3);
        n.RGB2 = Parts<Slider>(3);
        foreach (Slider s in n.RGB2) s.maxValue = 255;
        Load(go);
        Host.Step();
        return n;
    }

    [Fact] // Guest name, sliders to the gradient, BuyNick, BuyColor
    public void NickNameAndGradient()
    {
        var n = Nick(20000, 1);
        string guest = ObscuredPrefs.GetString("PlayerName");
        // A first start names the player Guest followed by four or five digits, and starts the
        // second gradient's green at 255.
        Assert.Matches("^Guest[0-9]{4,5}$", guest);
        Assert.Equal(guest, n.Nick.text);
        Assert.Equal(255f, ObscuredPrefs.GetFloat("ColorNickG2"));
        // Slider values reach GC on the next step, hence Host.Step before reading the colours.
        n.RGB1[1].value = 1; n.RGB1[2].value = 1;
        n.RGB2[0].value = 255; n.RGB2[1].value = 51;
        Host.Step();
        Assert.Equal(Color.red, n.GC.firstColor);
        Assert.Equal(new Color(1, 0.2f, 0), n.GC.secondColor);
        n.inputs.text = "Rider";
        // BuyNick costs 5000 (20000 to 15000) and BuyColor costs 10000 (15000 to 5000). BuyColor
        // also shows the typed text as the nick and saves the colour channels.
        n.SendMessage("BuyNick");
        Assert.Equal("Rider", ObscuredPrefs.GetString("PlayerName"));
        Assert.Equal(15000, Money);
        n.inputs.text = "Rider2";
        n.SendMessage("BuyColor");
        Assert.Equal(5000, Money);
        Assert.Equal("Rider2", n.Nick.text);
        Assert.Equal(1f, ObscuredPrefs.GetFloat("ColorNickB"));
        // A new NickNames reads back the saved G2 of 51, which shows the slider values persist
        // between loads.
        Nick(0, 1);
        Assert.Equal(51f, ObscuredPrefs.GetFloat("ColorNickG2"));
    }

    [Fact] // Too little money warns for 5 s and keeps the name
    public void NickNamesTooLittleMoney()
    {
        // 4000 is below both prices and Subscribe is 0, so neither purchase goes through. The
        // cleared Nick text is restored to the saved guest name.
        var n = Nick(4000, 0);
        string guest = n.Nick.text;
        n.inputs.text = "Rider";
        n.Nick.text = "";
        n.SendMessage("BuyNick");
        n.SendMessage("BuyColor");
        Assert.Equal(guest, ObscuredPrefs.GetString("PlayerName"));
        Assert.Equal(guest, n.Nick.text);
        Assert.Equal(4000, Money);
        Assert.True(n.Info.enabled);
        Assert.Equal("NOT ENOUGH MONEY", n.Info.text);
        // The warning hides itself after five seconds, and 5.1 s of run time passes that bound.
        Host.Run(5.1f);
        Assert.False(n.Info.enabled);
    }

    /// <summary>
    /// The four codes cover each reward kind: currency with XP, a no-ads mark, a wipe, and money
    /// alone.
    /// </summary>
    static bonuse1 Promo()
    {
        var go = Obj("promo");
        var b = go.AddComponent<bonuse1>();
        b.inputField = Part<InputField>();
        b.Bonus = new[]
        {
            new ItemBonus { Key = "START", Money = 1000, Cristal = 5, Lvl = 10 },
            new ItemBonus { Key = "VIP", NoAD = true, NoAds = "vip-mark" },
            new ItemBonus { Key = "WIPE", Clear = true },
            new ItemBonus { Key = "GIFT", Money = 500 },
        };
        Load(go);
        return b;
    }

    /// <summary>
    /// keypossed reads inputField.text, so the text must be set before the message is sent.
    /// </summary>
    static void Enter(bonuse1 b, string code)
    {
        b.inputField.text = code;
        b.SendMessage("keypossed");
    }

    [Fact] // A promo code grants its reward once, kept after save and relaunch; an unknown code grants nothing
    public void PromoCodes()
    {
        var b = Promo();
        // START is entered twice in one session and once more after a save and reload. Only the
        // first use pays Money 1000, Cristal 5 and XP 10, and the code's own key is stored as "1".
        Enter(b, "START");
        Enter(b, "START");
        Enter(b, "nothing");
        PlayerPrefs.Save();
        PlayerPrefs.Reload();
        Enter(b, "START");
        Assert.Equal((1000, 5, 10), (Money, Cristal, ObscuredPrefs.GetInt("XP")));
        Assert.Equal("1", ObscuredPrefs.GetString("START"));
    }

    [Fact] // A NoAD code stores its mark; a Clear code wipes the prefs and opens the start scene
    public void PromoCodeRules()
    {
        var b = Promo();
        ObscuredPrefs.SetInt("Money", 700);
        // VIP stores its NoAds string under NoADSItem and leaves the 700 money as it is.
        Enter(b, "VIP");
        Assert.Equal("vip-mark", ObscuredPrefs.GetString("NoADSItem"));
        Assert.Equal(700, Money);
        // WIPE clears the prefs (money 0, VIP mark gone), writes its own key back as "0" and loads
        // StartGame.
        Enter(b, "WIPE");
        Assert.Equal(0, Money);
        Assert.False(ObscuredPrefs.HasKey("VIP"));
        Assert.Equal("0", ObscuredPrefs.GetString("WIPE"));
        Assert.Equal("StartGame", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// shown sets both buttons' starting state, so the test can see start-up switch it.
    /// </summary>
    static bonus Bonus(bool shown)
    {
        var go = Obj("bonus");
        var b = go.AddComponent<bonus>();
        b.but = Obj("but");
        b.but1 = Obj("but1");
        b.but.SetActive(shown);
        b.but1.SetActive(shown);
        Load(go);
        Host.Step();
        return b;
    }

    [Fact] // Old data wiped into new balances; bonus.but0 grants once and hides its buttons
    public void OldDataAndBonus()
    {
        // ClearOldGames must delete these plain keys and set the ObscuredPrefs balances to 100000
        // Money and 100 Cristal.
        PlayerPrefs.SetInt("TotalCoins", 500);
        PlayerPrefs.SetInt("Quality", 2);
        Load(Obj().AddComponent<ClearOldGames>().gameObject);
        Host.Step();
        Assert.False(PlayerPrefs.HasKey("TotalCoins") || PlayerPrefs.HasKey("Quality"));
        Assert.Equal(100000, Money);
        Assert.Equal(100, Cristal);
        // With bonus "0", start-up shows buttons that began hidden. but0 pays 10000 TotalCoins and
        // 3 Truck25, then destroys the component, which Unity's == reports as null. A new bonus
        // afterwards hides both buttons even though they start shown.
        PlayerPrefs.SetString("bonus", "0");
        var b = Bonus(false);
        Assert.True(b.but.activeSelf && b.but1.activeSelf);
        b.SendMessage("but0");
        Assert.Equal(10000, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(3, PlayerPrefs.GetInt("Truck25"));
        Assert.True(b == null);
        b = Bonus(true);
        Assert.False(b.but.activeSelf || b.but1.activeSelf);
    }

    /// <summary>
    /// Colors is an 18-step red ramp, so each index has a distinct colour to compare. but starts
    /// non-interactable, so start-up has to enable it.
    /// </summary>
    static colorname Colors(int coins)
    {
        PlayerPrefs.SetInt("TotalCoins", coins);
        var go = Obj("colors");
        var c = go.AddComponent<colorname>();
        c.Colors = Enumerable.Range(0, 18).Select(i => new Color(i / 17f, 0, 0)).ToArray();
        c.nickname = Part<Text>();
        c.BuyCoins = Part<Text>();
        c.buybutton = new GameObject("buy");
        c.back = new GameObject("back");
        c.but = Part<Button>();
        c.but.interactable = false;
        c.im = Part<Image>();
        c.buttonup1 = Obj("up");
        c.buttondown1 = Obj("down");
        Load(go);
        Host.Step();
        return c;
    }

    [Fact] // Browse nick colours with their prices, buy one with TotalCoins, Back
    public void LobbyNickColour()
    {
        var c = Colors(20000);
        Assert.Equal(c.Colors[0], c.nickname.color);
        Assert.True(c.but.interactable);
        Assert.True(c.buttonup1.activeSelf);
        Assert.False(c.buttondown1.activeSelf);
        // The price is 5000 times the index: one step up shows 5000, and three steps show 15000.
        c.buttonup();
        Assert.Equal("5000", c.BuyCoins.text);
        c.buttonup(); c.buttonup();
        Host.Step();
        Assert.Equal("15000", c.BuyCoins.text);
        Assert.Equal(c.Colors[3], c.nickname.color);
        Assert.True(c.buttondown1.activeSelf);
        // Buying colour 3 with 20000 coins leaves 5000, saves index 3 under ColorNick and hides
        // the buy button.
        c.buycolor();
        Assert.Equal(5000, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(3, PlayerPrefs.GetInt("ColorNick"));
        Assert.False(c.buybutton.activeSelf);
        // Browsing after a purchase only previews. Back restores the saved index 3 and hides the
        // back object.
        c.buttondown();
        Assert.Equal(c.Colors[2], c.nickname.color);
        c.Back();
        Assert.Equal(c.Colors[3], c.nickname.color);
        Assert.False(c.back.activeSelf);
    }

    [Fact] // Too little money keeps the saved colour and coins
    public void LobbyNickColourTooLittleMoney()
    {
        var c = Colors(4000);
        c.buttonup();
        Assert.Equal(c.Colors[1], c.nickname.color);
        // Index 1 costs 5000, more than the 4000 held. The text reads NO MONEY, the preview
        // returns to the saved colour 0 and no pref is written.
        c.buycolor();
        Assert.Equal("NO MONEY", c.BuyCoins.text);
        Assert.Equal(c.Colors[0], c.nickname.color);
        Assert.Equal(4000, PlayerPrefs.GetInt("TotalCoins"));
        Assert.False(PlayerPrefs.HasKey("ColorNick"));
        Assert.True(c.buybutton.activeSelf);
    }

    /// <summary>
    /// revards1 holds the ladder step, and step i pays Money[i] and Cristal[i]. Colors[0] marks the
    /// current step's texts and Colors[1] the others.
    /// </summary>
    static revardlobby Ads(int step)
    {
        ObscuredPrefs.SetInt("revards1", step);
        var go = Obj("ads");
        var r = go.AddComponent<revardlobby>();
        r.free = Part<Button>();
        r.OnImage = Part<Image>();
        r.buttons = Parts<Button>(7);
        r.MoneyImage = Parts<Image>(7);
        r.CristallImage = Parts<Image>(7);
        r.MoneyText = Parts<Text>(7);
        r.CristalText = Parts<Text>(7);
        r.Colors = new[] { Color.white, Color.black };
        r.CristalButtonRev = Part<Button>();
        r.CristalTextButton = Part<Image>();
        r.CristalButton = Parts<Text>(1);
        r._Money = "Money";
        r._Cristall = "Cristal";
        r.Money = new[] { 100, 200, 300, 400, 500, 600, 700 };
        r.Cristal = new[] { 1, 2, 3, 4, 5, 6, 7 };
        r.admob = Obj("admob");
        Load(go);
        Host.Step();
        return r;
    }

    [Fact] // Each rewarded video grants the current step's reward and moves to the next step
    public void LobbyRewardedSteps()
    {
        var r = Ads(0);
        Assert.True(r.admob.activeSelf);
        Assert.True(r.buttons[0].interactable);
        Assert.False(r.buttons[1].interactable);
        Assert.Equal(Color.white, r.MoneyText[0].color);
        Assert.Equal(Color.black, r.MoneyText[1].color);
        // A video closed without finishing grants nothing. BoolFalsePokaz pays only on the
        // following step, so Money is still 0 straight after the call.
        r.onRewardedVideoClosed(false);
        r.BoolFalsePokaz();
        Assert.Equal(0, Money);
        Host.Step();
        r.BoolFalsePokaz();
        Host.Step();
        // Two paid steps from 0 give Money 100+200 = 300 and Cristal 1+2 = 3. The ladder is then
        // on step 2, with only its button enabled.
        Assert.Equal(300, Money);
        Assert.Equal(3, Cristal);
        Assert.Equal(2, ObscuredPrefs.GetInt("revards1"));
        Assert.True(r.buttons[2].interactable);
        Assert.False(r.buttons[0].interactable);
    }

    [Fact] // Wrap after step 6; the gold chain shows 5 ads for 4 crystals
    public void LobbyRewardedWrapAndGold()
    {
        // Step 5 pays Money[5] = 600 and resets revards1 to 0. Button 6 stays enabled for that
        // step, and button 0 is enabled after the next.
        var r = Ads(5);
        r.BoolFalsePokaz();
        Host.Step();
        Assert.Equal(600, Money);
        Assert.True(r.buttons[6].interactable);
        Assert.Equal(0, ObscuredPrefs.GetInt("revards1"));
        Host.Step();
        Assert.True(r.buttons[0].interactable);
        int shown = Appodeal.Shown.Count;
        // The gold chain shows five ads within 0.2 s and adds 4 crystals to the 6 already earned.
        // It leaves money and the ladder step alone and clears Golds.
        r.BoolsGold();
        Host.Run(0.2f);
        Assert.Equal(shown + 5, Appodeal.Shown.Count);
        Assert.Equal(6 + 4, Cristal);
        Assert.Equal(600, Money);
        Assert.Equal(0, ObscuredPrefs.GetInt("revards1"));
        Assert.False(r.Golds);
    }
}

public class PurchaseTests : SceneTest
{
    /// <summary>
    /// _Money has six entries, one per pack c0..c5. _Cristal has seven, so the noads pack at index
    /// 6 also carries 70 crystals. SecretKey is the value expected under the NoADS key after noads
    /// is bought.
    /// </summary>
    static PurshaseProver Shop()
    {
        var go = Obj("shop");
        var m = go.AddComponent<PurchaseManager>();
        m.C_PRODUCTS = new[] { "c0", "c1", "c2", "c3", "c4", "c5", "noads" };
        m.NC_PRODUCTS = new[] { "vip" };
        var p = go.AddComponent<PurshaseProver>();
        p.Money = "Money";
        p.Cristal = "Cristal";
        p._Money = new[] { 1000, 2000, 3000, 4000, 5000, 6000 };
        p._Cristal = new[] { 1, 2, 3, 4, 5, 6, 70 };
        p.NoADS = "NoADSItem";
        p.SecretKey = "secret";
        p._TokenConsumable = Enumerable.Range(0, 7).Select(i => new TokenUn()).ToArray();
        p._TokenNonConsumable = new[] { new TokenUn() };
        p.NoAds = Part<Button>();
        p.Test = Part<Text>();
        Load(go);
        Host.Step();
        return p;
    }

    /// <summary>
    /// A non-null transaction approves the next purchase with that ID. Without one, the purchase is
    /// declined.
    /// </summary>
    static void Buy(PurshaseProver p, int index, string transaction)
    {
        if (transaction != null) StoreStandIn.ApproveNextPurchase(transaction);
        p.SendMessage("BuyConsumable", index);
    }

    [Fact] // Unpaid purchase fails; approved ones grant money and crystals; noads disables its button
    public void InAppPurchases()
    {
        var p = Shop();
        // With no approval, PaymentDeclined is logged and nothing is granted.
        Buy(p, 0, null);
        Assert.Contains("PaymentDeclined", Debug.Messages);
        Assert.Equal(0, ObscuredPrefs.GetInt("Money"));
        Buy(p, 1, "GPA.1111-2222-3333-44444");
        Buy(p, 5, "GPA.5555-6666-7777-88888");
        // Packs 1 and 5 add 2000+6000 = 8000 money and 2+6 = 8 crystals, and the granted purchase
        // is no longer pending.
        Assert.Equal(8000, ObscuredPrefs.GetInt("Money"));
        Assert.Equal(8, ObscuredPrefs.GetInt("Cristal"));
        Assert.False(StoreStandIn.IsPending("c1"));
        Assert.True(p.NoAds.interactable);
        // noads writes Yes under NoAds and the SecretKey under NoADSItem, and adds 70 crystals
        // (8+70 = 78). Its button is disabled a step later.
        Buy(p, 6, "GPA.9999-0000-1111-22222");
        Assert.Equal("Yes", ObscuredPrefs.GetString("NoAds"));
        Assert.Equal("secret", ObscuredPrefs.GetString("NoADSItem"));
        Assert.Equal(78, ObscuredPrefs.GetInt("Cristal"));
        Host.Step();
        Assert.False(p.NoAds.interactable);
    }

    [Fact] // After the lobby loads again, the new shop alone grants an approved pack, once
    public void LobbyLoadedAgainGrantsOnce()
    {
        Shop();
        // The first shop was built before the lobby reload. Pack 0 must pay 1000 exactly once, not
        // once per shop.
        SceneManager.LoadScene("Lobby");
        Buy(Shop(), 0, "GPA.1111-2222-3333-44444");
        Assert.Equal(1000, ObscuredPrefs.GetInt("Money"));
    }

    [Fact] // A malformed transaction ID grants nothing
    public void MalformedTokenGrantsNothing()
    {
        var p = Shop();
        // Each ID here differs in its dot and dash layout from the accepted ones, and none may
        // grant money, crystals or no-ads.
        Buy(p, 0, "GPA-1111.2222-3333-44444");
        Buy(p, 1, "GPA.1111-2222");
        Buy(p, 6, "GPA.1111.2222-3333-4444-5555");
        Assert.Equal(0, ObscuredPrefs.GetInt("Money"));
        Assert.Equal(0, ObscuredPrefs.GetInt("Cristal"));
        Assert.False(ObscuredPrefs.HasKey("NoAds"));
    }
}
