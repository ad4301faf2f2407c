/*
 * Drives the garage and the consumables shop through named messages and frames, then checks the
 * saved prefs and on-screen state they leave. Car and Cat build a car with a category of priced
 * variant parts. Garage wires three cars and the UI fields of a Shops component, loads them and
 * runs one frame. Dops does the same for a BuyDops component with given money and crystals. Tests
 * send the UI's messages by name and call Host.Step or Host.Run, so that frame and timer work
 * happens before the asserts. Ownership and installed variants are read back from keys built from
 * car, category and variant names.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GarageTests : SceneTest
{
    /// <summary>
    /// S is the Shops component and C the Pickup, Truck and Jeep that the last Garage call built;
    /// tests read both after sending messages.
    /// </summary>
    Shops S;
    GameObject[] C;
    /// <summary>
    /// Five textures each, named decal0 to decal4 and vinyl0 to vinyl4, which Paint hands to its
    /// body variant so tests can compare the body material's textures by identity.
    /// </summary>
    readonly Texture[] N = new Texture[5], V = new Texture[5];

    public GarageTests()
    {
        for (int k = 0; k < 5; k++) { N[k] = new Texture { name = "decal" + k }; V[k] = new Texture { name = "vinyl" + k }; }
    }

    /// <summary>
    /// Money, crystals, levels, ownership and installed indexes are read through ObscuredPrefs;
    /// colour and decal choices are checked through PlayerPrefs in PaintAndDecals instead.
    /// </summary>
    static int Pref(string key) { return ObscuredPrefs.GetInt(key); }
    /// <summary>
    /// Checks the GameObject's own active flag, not the component's enabled flag; the price texts
    /// are checked through enabled separately.
    /// </summary>
    static bool On(Component c) { return c.gameObject.activeSelf; }

    /// <summary>
    /// The car's NameCAR name is the prefix of its save keys, such as Truck1 or PickupBumperSteel.
    /// PROTECTION starts as {protection, 0}, and NewPronection is called only after it is set.
    /// </summary>
    static GameObject Car(string name, int protection)
    {
        var car = Obj(name);
        car.AddComponent<NameCAR>().Name = name;
        var rcc = car.AddComponent<RCC_CarControllerV3>();
        rcc.PROTECTION = new[] { protection, 0 };
        rcc.NewPronection();
        return car;
    }

    /// <summary>
    /// Stats is "+" and the money price, so Steel shows "+800" in ItemInfo. The one MeshRenderer
    /// part is named after the variant, and its active flag tells which variant is on display.
    /// </summary>
    static ittest Var(string name, int money = 0, int cristal = 0, int lvl = 0)
    {
        return new ittest { Name = name, PriceMoney = money, PriceCristal = cristal, RecuireLVL = lvl, Stats = "+" + money, item = new[] { Part<MeshRenderer>(name).gameObject } };
    }

    /// <summary>
    /// Elements is the last variant index (three variants give 2). ItemSavePrefs 3 is the value
    /// later expected under a bought variant's key. Each part is parented to the car.
    /// </summary>
    static TestItem Cat(GameObject car, string name, params ittest[] v)
    {
        var t = car.AddComponent<TestItem>();
        t.Nc = car.GetComponent<NameCAR>();
        t.ItemName = name; t.ItemSavePrefs = 3; t.Shop = true; t.Elements = v.Length - 1; t.item = v;
        foreach (ittest x in v) x.item[0].transform.parent = car.transform;
        return t;
    }

    /// <summary>
    /// A single Body variant carries all five decals and vinyls; with Startcolor #FFFFFF the colour
    /// sliders are expected at 255 once Paint is opened.
    /// </summary>
    TestItem Paint(GameObject car)
    {
        var p = Cat(car, "Paint", new ittest { Name = "Body", Naklei = N, Vinil = V, item = new[] { Part<MeshRenderer>("body").gameObject } });
        p.IsColor = true; p.Startcolor = "#FFFFFF";
        return p;
    }

    /// <summary>
    /// Stock is free, Steel costs 800 money or 4 crystals, and Armor 3000 or 5. PROTECTION gives
    /// 150, 250 and 400 for them in that order, which appear in the car's PROTECTION array and the
    /// Protection text.
    /// </summary>
    TestItem Bumper(GameObject car)
    {
        var b = Cat(car, "Bumper", Var("Stock"), Var("Steel", 800, 4), Var("Armor", 3000, 5));
        b.PROTECT = true; b.PROTECTION = new[] { 150, 250, 400 };
        return b;
    }

    // The garage: three cars (Pickup owned at first), the shop and its UI; loaded and one frame run.
    GameObject Garage(int jeepLvl = 1, Action<GameObject> fit = null)
    {
        // The cars are built first so that fit can add categories to the Pickup before Load starts
        // anything; 100, 150 and 120 are their base protection values.
        C = new[] { Car("Pickup", 100), Car("Truck", 150), Car("Jeep", 120) };
        fit?.Invoke(C[0]);
        var go = Obj("garage");
        S = go.AddComponent<Shops>();
        S.Player = C; S.MaxPlayerElements = 2; S.PlayerSavePrefs = 3;
        // These arrays are index-aligned with Player: the Pickup is free at level 1, the Truck
        // costs 3000 money or 20 crystals, and the Jeep 1000 or 4 at level jeepLvl.
        // MaxPlayerElements 2 is the last car index, between which and 0 IndexesWrap expects Next
        // and Previus to wrap.
        S.PriceMoneyPlayer = new[] { 0, 3000, 1000 }; S.PriceCristalPlayer = new[] { 0, 20, 4 }; S.RecuireLVLPlayer = new[] { 1, 1, jeepLvl };
        // A disabled placeholder category with one empty variant is set as both Fakeitem and the
        // current item, so Shops has an item before any category is opened.
        var fake = Part<TestItem>("fake");
        fake.enabled = false;
        fake.item = new[] { new ittest { Name = "none", item = new GameObject[0] } };
        S.Fakeitem = S.item = fake;
        S.Money = "Money"; S.Cristal = "Cristal";
        Text[] t = Parts<Text>(11);
        S.Protection = t[0]; S.CarName = t[1]; S.ItemInfo = t[2]; S._Money = t[3]; S._Cristal = t[4];
        S.pricemoney = t[5]; S.pricecristal = t[6]; S.Info = t[7]; S.Lvl = t[8]; S.Exp = t[9];
        GameObject[] o = Objects(3);
        S.SelectItems = o[0]; S.InterfaceItems = o[1]; S.OnCustomize = o[2];
        Button[] b = Parts<Button>(8);
        S.Left = b[0]; S.Righs = b[1]; S.BuyM = b[2]; S.BuyC = b[3]; S.Install = b[4]; S.Back = b[5]; S.BackToMain = b[6]; S.StartMap = b[7];
        S.xpbar = Part<Slider>();
        S.ColorRGB = Parts<Slider>(3);
        // The stub Slider clamps to a maximum of 1 until another is set, so without 255 the RGB
        // sliders could not hold channel values such as 128.
        foreach (Slider s in S.ColorRGB) s.maxValue = 255;
        // The cars are loaded before the shop, and tests start from the state left after one
        // Host.Step.
        Load(C); Load(go);
        Host.Step();
        return go;
    }

    static BuyDops Dops(int money, int cristal)
    {
        // The balances are written before the component is loaded, and all four warnings start
        // hidden, so a test sees only the ones a failed purchase shows; index 1 of each pair is
        // expected to go with canisters.
        ObscuredPrefs.SetInt("Money", money);
        ObscuredPrefs.SetInt("Cristal", cristal);
        var go = Obj("dops");
        var d = go.AddComponent<BuyDops>();
        d.RepairKitCol = Parts<Text>(2); d.CanistrCol = Parts<Text>(2);
        d.nomoney = Objects(2); d.nocristal = Objects(2);
        foreach (GameObject w in d.nomoney) w.SetActive(false);
        foreach (GameObject w in d.nocristal) w.SetActive(false);
        Load(go);
        Host.Step();
        return d;
    }

    [Fact] // Browse cars, select an owned one, price of one for sale
    public void BrowseAndSelectCars()
    {
        // Truck1 set to 3 marks the Truck as owned before loading, so browsing to it offers
        // Install instead of buy buttons; 5000 is the money expected when none was saved.
        ObscuredPrefs.SetInt("Truck1", 3);
        var g = Garage();
        Assert.True(C[0].activeSelf && !C[1].activeSelf && On(S.StartMap) && !On(S.Install));
        Assert.Equal(5000, Pref("Money"));
        g.SendMessage("Next"); Host.Step();
        Assert.True(C[1].activeSelf && !C[0].activeSelf && On(S.Install) && !On(S.StartMap));
        Assert.Equal("CAR : Truck", S.CarName.text);
        Assert.Equal("PROTECTION 150", S.Protection.text);
        // Installing the owned Truck saves its index 1 as SelectPlayer, brings back StartMap and
        // shows the customize panel.
        g.SendMessage("_Install"); Host.Step();
        Assert.Equal(1, Pref("SelectPlayer"));
        Assert.True(On(S.StartMap) && S.OnCustomize.activeSelf && !On(S.Install));
        // The Jeep is not owned, so both buy buttons show with its prices, 1000 and 4.
        g.SendMessage("Next"); Host.Step();
        Assert.True(C[2].activeSelf && On(S.BuyM) && On(S.BuyC) && !On(S.StartMap) && S.pricemoney.enabled);
        Assert.Equal("1000", S.pricemoney.text);
        Assert.Equal("4", S.pricecristal.text);
        Assert.False(ErrorLogged(""));
    }

    [Fact] // Buy a car with money, another with crystals
    public void BuyCars()
    {
        // Garage(5) puts the Jeep above the player's level, which leaves crystals as its only
        // price; the test buys it that way.
        var g = Garage(5);
        // Truck: 5000 - 3000 leaves 2000, and Truck1 receives the save value 3.
        g.SendMessage("Next"); g.SendMessage("_BuyMoney"); Host.Step();
        Assert.Equal(2000, Pref("Money"));
        Assert.Equal(3, Pref("Truck1"));
        Assert.True(On(S.Install) && !On(S.BuyM));
        g.SendMessage("Next"); Host.Step();
        // The Jeep's 4 crystals leave 1, so the garage starts with 5 here; Jeep2 is the ownership
        // key, and Info stays empty after a successful buy.
        g.SendMessage("_BuyCristal"); Host.Step();
        Assert.Equal(1, Pref("Cristal"));
        Assert.Equal(3, Pref("Jeep2"));
        Assert.True(On(S.Install) && !On(S.Info));
        Assert.Equal("", S.Info.text);
    }

    [Fact] // Open a category, browse variants, buy with money and crystals, install
    public void BuyAndInstallPart()
    {
        TestItem bumper = null;
        var g = Garage(fit: c => bumper = Bumper(c));
        // Making Armor crystal-only is why, after the second Next, only BuyC and the crystal price
        // show.
        bumper.item[2].onlyctistal = true;
        var rcc = C[0].GetComponent<RCC_CarControllerV3>();
        // With ID_PROTECTION left at 0, the Stock bumper's 150 replaces the car's base 100 in slot
        // 0 once the car is loaded.
        Assert.Equal(150, rcc.PROTECTION[0]);
        // Both _OnCustomize and poisk take the category name before variants can be browsed; Next
        // then shows Steel and hides Stock.
        g.SendMessage("_OnCustomize", "Bumper");
        Assert.True(S.Shop && S.SelectItems.activeSelf);
        g.SendMessage("poisk", "Bumper");
        g.SendMessage("Next"); Host.Step();
        Assert.True(bumper.item[1].item[0].activeSelf && !bumper.item[0].item[0].activeSelf);
        Assert.Equal("800", S.pricemoney.text);
        Assert.Equal("+800", S.ItemInfo.text);
        g.SendMessage("_BuyMoney"); Host.Step();
        // 5000 - 800 = 4200, and the bought variant is saved under car, category and variant name.
        Assert.Equal(4200, Pref("Money"));
        Assert.Equal(3, Pref("PickupBumperSteel"));
        Assert.True(On(S.Install) && !On(S.BuyM));
        g.SendMessage("Next"); Host.Step();
        Assert.True(On(S.BuyC) && S.pricecristal.enabled && !On(S.BuyM) && !S.pricemoney.enabled);
        g.SendMessage("_BuyCristal"); Host.Step();
        // Armor costs 5 crystals, which leaves 0 of the 5.
        Assert.Equal(0, Pref("Cristal"));
        Assert.Equal(3, Pref("PickupBumperArmor"));
        g.SendMessage("_Install"); Host.Step();
        // Install saves variant index 2 under PickupBumper and shows Armor's 400; the variant list
        // stays open while the buy interface closes.
        Assert.Equal(2, Pref("PickupBumper"));
        Assert.Equal("PROTECTION 400", S.Protection.text);
        Assert.True(S.SelectItems.activeSelf && !S.InterfaceItems.activeSelf);
        Assert.False(ErrorLogged(""));
    }

    [Fact] // Installed wheel variant and protection applied by TestItem on the next load
    public void InstalledPartsAppliedOnLoad()
    {
        // Installed indexes are saved before the car exists, so TestItem has to apply them on its
        // own start-up: wheel variant 1 (Mud) and bumper variant 2 (Armor).
        ObscuredPrefs.SetInt("PickupWheels", 1);
        ObscuredPrefs.SetInt("PickupBumper", 2);
        var car = Car("Pickup", 100);
        var w = Cat(car, "Wheels", Var("Road"), Var("Mud"));
        w.Shop = false; w.isWheel = true;
        w.WC = new WheelCollider[2]; w.RWC = new RCC_WheelCollider[2];
        for (int k = 0; k < 2; k++)
        {
            var wheel = new GameObject("wheel" + k);
            wheel.transform.parent = car.transform;
            w.WC[k] = wheel.AddComponent<WheelCollider>();
            w.RWC[k] = wheel.AddComponent<RCC_WheelCollider>();
        }
        // Each array is indexed by wheel variant; with variant 1 installed, the test expects the
        // second entry of each on both colliders, ForwSt[1] as stiffness on the second
        // RCC_WheelCollider, and Massa[1] as the car's Mass.
        w.SusDist = new[] { 0.2f, 0.4f }; w.Radius = new[] { 0.5f, 0.7f }; w.ForwSt = new[] { 1f, 1.5f };
        w.Massa = new[] { 1500f, 1800f }; w.Spring = new[] { 30000f, 40000f }; w.Damper = new[] { 2000f, 3000f };
        var b = Bumper(car);
        // ID_PROTECTION 1 routes the installed bumper's 400 into slot 1, so PROTECTION becomes
        // {100, 400} and the base 100 stays in slot 0.
        b.Shop = false; b.ID_PROTECTION = 1;
        Load(car);
        Host.Step();
        Assert.True(w.item[1].item[0].activeSelf && !w.item[0].item[0].activeSelf);
        Assert.True(b.item[2].item[0].activeSelf && !b.item[0].item[0].activeSelf);
        foreach (WheelCollider wc in w.WC)
        {
            Assert.Equal(0.4f, wc.suspensionDistance);
            Assert.Equal(0.7f, wc.radius);
            Assert.Equal(1800f, wc.mass);
            Assert.Equal(40000f, wc.suspensionSpring.spring);
            Assert.Equal(3000f, wc.suspensionSpring.damper);
            Assert.Equal(0.47f, wc.suspensionSpring.targetPosition);
        }
        Assert.Equal(1.5f, w.RWC[1].StiffnessItem);
        var rcc = car.GetComponent<RCC_CarControllerV3>();
        Assert.Equal(1800f, rcc.Mass);
        Assert.Equal(new[] { 100, 400 }, rcc.PROTECTION);
    }

    [Fact] // Sliders paint the body, decals, _Back saves them, TestItem applies them; ColorItem saves "Color"
    public void PaintAndDecals()
    {
        TestItem paint = null;
        var g = Garage(fit: c => paint = Paint(c));
        // This is the body variant's own material; decal index 0 is expected on it right after
        // loading.
        Material body = paint.item[0].item[0].GetComponent<MeshRenderer>().material;
        Assert.Equal(N[0], body.GetTexture("_MaskLogo"));
        g.SendMessage("_OnCustomize", "Paint");
        g.SendMessage("poisk", "Paint");
        // Startcolor #FFFFFF puts each channel slider at 255.
        Assert.Equal(255f, S.ColorRGB[1].value);
        // R 255, G 128 and B 0 give orange, which is later saved as #FF8000 because 128 is 80 in
        // hex; two frames run before the colour is checked.
        S.ColorRGB[1].value = 128; S.ColorRGB[2].value = 0;
        Host.Step(); Host.Step();
        var orange = new Color(1, 128 / 255f, 0);
        Assert.Equal(orange, body.color);
        // Next on the paint category moves decal and vinyl together from index 0 to 1.
        g.SendMessage("Next");
        Assert.Equal(N[1], body.GetTexture("_MaskLogo"));
        Assert.Equal(V[1], body.GetTexture("_MainTex"));
        // _Back writes the colour and the decal index to PlayerPrefs under the car's name.
        g.SendMessage("_Back");
        Assert.Equal("#FF8000", PlayerPrefs.GetString("PickupColor"));
        Assert.Equal(1, PlayerPrefs.GetInt("PickupNaklei"));
        // A second Pickup with a fresh Paint category checks that the saved colour and decal index
        // are applied when it loads.
        var again = Car("Pickup", 100);
        Material body2 = Paint(again).item[0].item[0].GetComponent<MeshRenderer>().material;
        Load(again); Host.Step();
        Assert.Equal(orange, body2.color);
        Assert.Equal(N[1], body2.GetTexture("_MaskLogo"));
        Assert.Equal(V[1], body2.GetTexture("_MainTex"));

        // ColorItem uses the plain "Color" key, and #00FF00 puts its green slider at 255.
        PlayerPrefs.SetString("Color", "#00FF00");
        var ci = Obj("picker").AddComponent<ColorItem>();
        ci.Mat = Part<MeshRenderer>();
        Slider[] rgb = Parts<Slider>(3);
        foreach (Slider s in rgb) s.maxValue = 255;
        ci._R = rgb[0]; ci._G = rgb[1]; ci._B = rgb[2]; ci.On = true;
        Load(ci.gameObject); Host.Step();
        Assert.Equal(255f, rgb[1].value);
        // With B still 0, setting R to 255 and G to 0 gives pure red, which Save writes as
        // #FF0000.
        rgb[0].value = 255; rgb[1].value = 0;
        Host.Step(); Host.Step();
        Assert.Equal(Color.red, ci.Mat.material.color);
        ci.SendMessage("Save");
        Assert.Equal("#FF0000", PlayerPrefs.GetString("Color"));
        // Back in the garage, the sliders still hold R 255, G 128 and B 0, so setting R to 0
        // leaves #008000. _Install saves that value, and IsColor is expected off afterwards.
        g.SendMessage("poisk", "Paint");
        S.ColorRGB[0].value = 0;
        Host.Step(); Host.Step();
        g.SendMessage("_Install"); Host.Step();
        Assert.Equal("#008000", PlayerPrefs.GetString("PickupColor"));
        Assert.False(S.IsColor || ErrorLogged(""));
    }

    [Fact] // Experience gain, level-up with reward, sss
    public void GainExperience()
    {
        var g = Garage();
        // 55 experience is expected to raise level 1 to 2, with one point and 300 money added to
        // the starting 5000.
        g.SendMessage("GainExp", 55);
        Assert.Equal(2, Pref("LVL"));
        Assert.Equal(5, Pref("XP"));
        Assert.Equal(13, Pref("ExpLeft"));
        Assert.Equal(1, Pref("Point"));
        Assert.Equal(5300, Pref("Money"));
        Assert.Equal("2", S.Lvl.text);
        // After sss the experience text and bar read 8 of 13, while the money text catches up only
        // on the next frame.
        g.SendMessage("sss");
        Assert.Equal("8 / 13", S.Exp.text);
        Assert.Equal(8f, S.xpbar.value);
        Assert.Equal(13f, S.xpbar.maxValue);
        Host.Step();
        Assert.Equal("5300", S._Money.text);
    }

    [Fact] // Start a map, open a URL, quit
    public void GarageExits()
    {
        var g = Garage();
        // All three exits are sent in one frame. _StartMap changes the active scene, which
        // destroys the garage, so S is compared with ==, the only way a destroyed Unity object
        // equals null.
        g.SendMessage("SocialMedia", "https://example.com/group");
        g.SendMessage("Quit");
        g.SendMessage("_StartMap", "Forest");
        Assert.Equal("https://example.com/group", Assert.Single(Application.openedURLs));
        Assert.Equal(1, Application.quitRequests);
        Assert.Equal("Forest", SceneManager.GetActiveScene().name);
        Assert.True(S == null);
    }

    [Fact] // Repair kit and canisters for crystals or money
    public void BuyConsumables()
    {
        var d = Dops(5000, 6);
        // BuyGold pays crystals and BuySilver pays money. The two crystal buys use all 6 crystals
        // and the money canister all 5000, which gives one repair kit and two canisters.
        d.SendMessage("BuyGold", 0);
        d.SendMessage("BuyGold", 1);
        d.SendMessage("BuySilver", 1);
        Assert.Equal(1, Pref("RepairKit"));
        Assert.Equal(2, Pref("Canistr"));
        Assert.True(d.RepairKitCol[0].text == "1" && d.RepairKitCol[1].text == "1");
        Assert.True(d.CanistrCol[0].text == "2" && d.CanistrCol[1].text == "2");
        Assert.Equal(0, Pref("Money"));
        Assert.Equal(0, Pref("Cristal"));
    }

    [Fact] // Too little money or crystals for a car or a part
    public void NotEnoughMoneyOrCrystals()
    {
        ObscuredPrefs.SetInt("Money", 100);
        ObscuredPrefs.SetInt("Cristal", 3);
        var g = Garage(fit: c => Bumper(c));
        // With 100 money and 3 crystals, the Truck (3000 or 20) cannot be bought either way; each
        // failed buy puts its message in Info, and one frame clears it.
        g.SendMessage("Next");
        g.SendMessage("_BuyMoney");
        Assert.Equal("No Money", S.Info.text);
        g.SendMessage("_BuyCristal");
        Assert.Equal("No Cristal", S.Info.text);
        Host.Step();
        Assert.Equal("", S.Info.text);
        // Previus returns to the owned Pickup, whose Steel bumper (800 or 4) is also too dear.
        g.SendMessage("Previus"); Host.Step();
        g.SendMessage("_OnCustomize", "Bumper");
        g.SendMessage("poisk", "Bumper");
        g.SendMessage("Next");
        g.SendMessage("_BuyMoney");
        Assert.Equal("No Money", S.Info.text);
        g.SendMessage("_BuyCristal");
        Assert.Equal("No Cristal", S.Info.text);
        Host.Step();
        // Neither ownership key was written, and both balances are untouched.
        Assert.Equal(0, Pref("Truck1") + Pref("PickupBumperSteel"));
        Assert.Equal(100, Pref("Money"));
        Assert.Equal(3, Pref("Cristal"));
    }

    [Fact] // Below the required level a car sells for crystals only, a part is locked
    public void LevelRequirementNotMet()
    {
        // Rack needs level 3 and Lamp level 4 and crystals only, while Garage(5) makes the Jeep
        // need level 5; the player is at level 1.
        var g = Garage(5, c => Cat(c, "Roof", Var("Stock"), Var("Rack", 900, 4, 3), Var("Lamp", 0, 7, 4)).item[2].onlyctistal = true);
        // Previus from the Pickup wraps to the Jeep, and below its level only the crystal price of
        // 4 is offered.
        g.SendMessage("Previus"); Host.Step();
        Assert.Equal("NEED 5 LVL", S.Info.text);
        Assert.True(On(S.BuyC) && !On(S.BuyM) && !S.pricemoney.enabled && S.pricecristal.enabled);
        Assert.Equal("4", S.pricecristal.text);
        g.SendMessage("Next"); Host.Step();
        g.SendMessage("_OnCustomize", "Roof");
        g.SendMessage("poisk", "Roof");
        // Rack's level lock hides the buy interface and the buy and install buttons, leaving only
        // Back; the crystal-only Lamp still offers BuyC despite its level 4.
        g.SendMessage("Next"); Host.Step();
        Assert.Equal("NEED 3 LVL", S.Info.text);
        Assert.True(!S.InterfaceItems.activeSelf && !On(S.BuyM) && !On(S.BuyC) && !On(S.Install) && On(S.Back));
        g.SendMessage("Next"); Host.Step();
        Assert.Equal("NEED 4 LVL", S.Info.text);
        Assert.True(On(S.BuyC) && !On(S.BuyM) && !S.pricemoney.enabled && S.pricecristal.enabled);
        Assert.Equal("7", S.pricecristal.text);
    }

    [Fact] // Previus and Next wrap cars, part variants and decals at both ends
    public void IndexesWrap()
    {
        TestItem bumper = null, paint = null;
        var g = Garage(fit: c => { bumper = Bumper(c); paint = Paint(c); });
        // Previus from car 0 wraps to car 2, and Next from car 2 wraps back to 0.
        g.SendMessage("Previus"); Host.Step();
        Assert.True(S.PlayerID == 2 && C[2].activeSelf && !C[0].activeSelf);
        g.SendMessage("Next"); Host.Step();
        Assert.True(S.PlayerID == 0 && C[0].activeSelf && !C[2].activeSelf);
        g.SendMessage("_OnCustomize", "Bumper");
        g.SendMessage("poisk", "Bumper");
        // The Bumper variants wrap the same way between 0 and Elements 2, with Shops.i and the
        // category's i moving together.
        g.SendMessage("Previus");
        Assert.True(S.i == 2 && bumper.i == 2 && bumper.item[2].item[0].activeSelf);
        g.SendMessage("Next");
        Assert.True(S.i == 0 && bumper.item[0].item[0].activeSelf && !bumper.item[2].item[0].activeSelf);
        g.SendMessage("_Back");
        g.SendMessage("_OnCustomize", "Paint");
        g.SendMessage("poisk", "Paint");
        Material body = paint.item[0].item[0].GetComponent<MeshRenderer>().material;
        // In Paint, decal and vinyl wrap from index 0 back to 4 of the five textures, then forward
        // to 0 again.
        g.SendMessage("Previus");
        Assert.Equal(N[4], body.GetTexture("_MaskLogo"));
        Assert.Equal(V[4], body.GetTexture("_MainTex"));
        g.SendMessage("Next");
        Assert.Equal(N[0], body.GetTexture("_MaskLogo"));
    }

    [Fact] // Saved XP levels up on load; the level is capped at 30
    public void LevelCarryOverAndCap()
    {
        // 70 saved XP is expected to raise level 1 to 3 on load, with two points and 750 money
        // added to 5000; Garage(31) puts the Jeep out of reach.
        ObscuredPrefs.SetInt("XP", 70);
        var g = Garage(31);
        Assert.Equal(3, Pref("LVL"));
        Assert.Equal(7, Pref("XP"));
        Assert.Equal(15, Pref("ExpLeft"));
        Assert.Equal(2, Pref("Point"));
        Assert.Equal(5750, Pref("Money"));
        Assert.Equal("3", S.Lvl.text);
        Assert.Equal("7 / 15", S.Exp.text);
        Assert.True(On(S.Exp) && On(S.xpbar));
        // A saved level above 30 is shown as 30 and hides the experience text and bar, yet the
        // Jeep's requirement of 31 still blocks it.
        ObscuredPrefs.SetInt("LVL", 40);
        g.SendMessage("Previus"); Host.Step();
        Assert.Equal("30", S.Lvl.text);
        Assert.True(!On(S.Exp) && !On(S.xpbar));
        Assert.Equal("NEED 31 LVL", S.Info.text);
    }

    [Fact] // Each warning hides after 5 s
    public void WarningsHiddenAfterFiveSeconds()
    {
        var d = Dops(4999, 2);
        // 4999 money is one short of the 5000 a canister cost in BuyConsumables, and 2 crystals
        // are too few for a repair kit, so each buy only shows its warning.
        d.SendMessage("BuySilver", 1);
        Host.Run(2.5f);
        d.SendMessage("BuyGold", 0);
        Assert.True(d.nomoney[1].activeSelf && d.nocristal[0].activeSelf);
        Assert.Equal(0, Pref("RepairKit") + Pref("Canistr"));
        Assert.Equal(4999, Pref("Money"));
        // Each warning keeps its own 5 s timer: at 5.1 s the money warning shown at 0 s is gone,
        // while the crystal warning shown at 2.5 s lasts past 7.5 s.
        Host.Run(2.6f);
        Assert.True(!d.nomoney[1].activeSelf && d.nocristal[0].activeSelf);
        Host.Run(2.5f);
        Assert.False(d.nocristal[0].activeSelf);
    }
}
