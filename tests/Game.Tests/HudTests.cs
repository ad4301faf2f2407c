/*
 * Checks the in-car HUD, UI_Convas, against a car carrying the controller, winch, light and
 * network components it links to on start. Hud creates the canvas and the car, wires the HUD
 * fields, lets a test add more to the car, loads both and runs one frame. Tests then call the
 * HUD's methods or send messages, using Host.Step and Host.Run for frame and timer work. Kit
 * counts and ad settings come from ObscuredPrefs set before Hud, and the asserts read the car's
 * controller fields, its Rigidbody and the HUD objects.
 */
using System;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests : SceneTest
{
    UI_Convas ui; GameObject car; RCC_CarControllerV3 rcc; LebOnline leb; Rigidbody rb; LightNetwork ln; TockALeb tock;

    void Hud(Action<GameObject> extra = null)
    {
        var c = Obj("Convas", "Convas");
        ui = c.AddComponent<UI_Convas>();
        // NoADS names the ObscuredPrefs key that, once it holds the SecretKey "k", stops the
        // interstitial on respawn in WinchAndRespawn.
        var ad = c.AddComponent<interappodeal>(); ad.NoADS = "NoADS"; ad.SecretKey = "k";
        var o = Objects(8);
        ui.PlusFuel = o[0]; ui.PlusRemont = o[1]; ui.LoadCon = o[2]; ui.GameCon = o[3];
        ui.Menu = o[4]; ui.Button = o[5]; ui.RespawnedText = o[6]; ui.Map = o[7];
        var im = Parts<Image>(6);
        ui.Privod = new[] { im[0], im[1] }; ui.redyctedh = im[2]; ui.Wheelh_l = im[3]; ui._Light = im[4]; ui._Map = im[5];
        ui.Damege = Part<Text>(); ui.Fuels = Part<Text>();
        ui.Repair_CanistrKits = Parts<Text>(2); ui.Damage_Refuiled = Parts<Text>(2);
        // maxValue is raised to 5 because the stub Slider clamps to 1 by default, and DeepWater
        // counts down from 5.
        ui._Gridroudar = Part<Slider>(); ui._Gridroudar.maxValue = 5;
        car = Obj("car", "Player");
        // MaxLitr 60 turns fuelInput into litres for the fuel text, so 0.05 shows as 3/60.
        rcc = car.AddComponent<RCC_CarControllerV3>(); rcc.maxHealth = rcc.curHealth = 100; rcc.MaxLitr = new[] { 60f };
        rb = car.AddComponent<Rigidbody>();
        car.AddComponent<PhotonView>(); car.AddComponent<Massives>();
        car.AddComponent<NameCAR>().Name = "Niva";
        leb = car.AddComponent<LebOnline>();
        tock = car.AddComponent<TockALeb>();
        // T holds one loaded object and one plain GameObject; tests expect T[1] in LebOnline's A
        // after start-up, both here and with Network 1.
        tock.Tock = car.GetComponent<PhotonView>(); tock.Lebedka = leb; tock.T = new[] { Obj("rear"), new GameObject("front") };
        ln = car.AddComponent<LightNetwork>(); ln.Light = new GameObject("light"); ln.RearLight = Part<RCC_Light>();
        car.AddComponent<UI_Car>();
        extra?.Invoke(car);
        Load(c, car);
        Host.Step();
    }

    [Fact] // HUD joined to the car: loading, toggles, texts, +buttons, kits, winch button hidden without the part
    public void DrivingHud()
    {
        ObscuredPrefs.SetInt("Canistr", 2); ObscuredPrefs.SetInt("RepairKit", 1);
        Hud();
        Assert.Same(rcc, ui.Rcc); Assert.Same(leb, ui.LO); Assert.Same(ln, ui.LN);
        // Index 0 counts canisters and index 1 repair kits, read from the prefs set above.
        Assert.Equal(("2", "1"), (ui.Repair_CanistrKits[0].text, ui.Repair_CanistrKits[1].text));
        Assert.False(ui.Button.activeSelf);
        // The loading panel stays up at 2.9 s and has given way to the game panel by 3.0 s.
        Host.Run(2.9f);
        Assert.True(ui.LoadCon.activeSelf && !ui.GameCon.activeSelf);
        Host.Run(0.1f);
        Assert.True(!ui.LoadCon.activeSelf && ui.GameCon.activeSelf);
        ui._MapOnOff();
        Assert.True(ui.Map.activeSelf); Assert.Equal(Color.red, ui._Map.color);
        ui._MapOnOff();
        Assert.False(ui.Map.activeSelf); Assert.Equal(Color.white, ui._Map.color);
        ui.LightOnOff();
        Assert.True(ln.Light.activeSelf && ln.RearLight.day_n); Assert.Equal(Color.red, ui._Light.color);
        // Each toggle is pressed once, switching drive to RWD, turning on lowAxle and
        // reducedRange, and turning the matching icons red.
        ui._Privod(); ui.whhigh(); ui.redyctedhigh();
        Assert.Equal(("RWD", true, true), (rcc.drive, rcc.lowAxle, rcc.reducedRange));
        Assert.True(ui.Privod[0].enabled && !ui.Privod[1].enabled);
        Assert.Equal((Color.red, Color.red), (ui.Wheelh_l.color, ui.redyctedh.color));
        // Damage shows max minus current health, 100 - 30 = 70, and fuel shows 0.05 × 60 = 3
        // litres.
        rcc.curHealth = 30; rcc.fuelInput = 0.05f;
        Host.Step();
        Assert.Equal(("70/100", "3/60"), (ui.Damege.text, ui.Fuels.text));
        Assert.True(ui.PlusFuel.activeSelf && ui.PlusRemont.activeSelf);
        // A canister adds 0.3 fuel (0.05 to 0.35) and a repair kit 50 health (30 to 80), each
        // spending one from stock.
        ui.KanisterKit(); ui.RepairKit();
        Assert.Equal(0.35f, rcc.fuelInput, 4); Assert.Equal(80, rcc.curHealth);
        Assert.Equal(("1", "0"), (ui.Repair_CanistrKits[0].text, ui.Repair_CanistrKits[1].text));
    }

    [Fact] // Red and white thresholds of damage and fuel, and when +fuel and +repair show
    public void HudThresholds()
    {
        Hud();
        void At(int hp, float fuel, Color d, Color f, bool plusFuel, bool plusRepair)
        {
            rcc.curHealth = hp; rcc.fuelInput = fuel;
            Host.Step();
            Assert.Equal((d, f, plusFuel, plusRepair), (ui.Damege.color, ui.Fuels.color, ui.PlusFuel.activeSelf, ui.PlusRemont.activeSelf));
        }
        // These cases bracket the limits: the damage text is red at 3 health but white at 4, and
        // the fuel text red at 0.1 but white at 0.11. +fuel shows at 0.11 and hides at 0.51, and
        // +repair shows at 50 and hides at 51.
        At(3, 0.1f, Color.red, Color.red, true, true);
        At(4, 0.5f, Color.white, Color.white, true, true);
        At(50, 0.11f, Color.white, Color.white, true, true);
        At(51, 0.51f, Color.white, Color.white, false, false);
    }

    [Fact] // Kits with an empty stock change nothing; with stock they stop at a full tank and full health
    public void KitsEmptyStockAndCaps()
    {
        Hud();
        // No stock was saved, so both kits must leave fuel, health and the zero counts unchanged.
        rcc.fuelInput = 0.2f; rcc.curHealth = 10;
        ui.KanisterKit(); ui.RepairKit();
        Assert.Equal((0.2f, 10, 0, 0), (rcc.fuelInput, rcc.curHealth, ObscuredPrefs.GetInt("Canistr"), ObscuredPrefs.GetInt("RepairKit")));
        Assert.Equal(("0", "0"), (ui.Repair_CanistrKits[0].text, ui.Repair_CanistrKits[1].text));
        ObscuredPrefs.SetInt("Canistr", 1); ObscuredPrefs.SetInt("RepairKit", 1);
        // 0.9 + 0.3 is capped at a full tank of 1, and 80 + 50 at maxHealth 100.
        rcc.fuelInput = 0.9f; rcc.curHealth = 80;
        ui.KanisterKit(); ui.RepairKit();
        Assert.Equal((1f, 100), (rcc.fuelInput, rcc.curHealth));
    }

    [Fact] // Winch links, hooks and pulls, Rest11 stops and resumes it; checkpoint respawn with an interstitial unless no-ads
    public void WinchAndRespawn()
    {
        // The Niva's Lebedka key marks the winch as fitted, which is what shows the winch button.
        ObscuredPrefs.SetInt("NivaLebedka", 1);
        Hud();
        // A box 10 units ahead is within reach: after ON(0) the rope ends at z 9.5 and the car
        // gains positive z velocity.
        Part<BoxCollider>().transform.position = new Vector3(0, 0, 10);
        Assert.Same(tock.T[1], leb.A); Assert.True(ui.Button.activeSelf);
        ui.ON(0);
        Host.Step();
        var rope = car.GetComponent<LineRenderer>();
        Assert.True(rope.enabled && rb.velocity.z > 0 && ui.Menu.activeSelf && !ui.Button.activeSelf);
        Assert.Equal(new Vector3(0, 0, 9.5f), rope.GetPosition(1));
        // LebOff disables the winch, so the velocity zeroed by the test stays zero through a frame
        // until LebOn resumes the pull.
        var rest = Part<Rest11>(); rest.leb = leb; rest.go = new GameObject(); rest.button = Obj();
        rest.LebOff();
        rb.velocity = Vector3.zero;
        Host.Step();
        Assert.True(!leb.enabled && rest.button.activeSelf && !rest.go.activeSelf && rb.velocity == Vector3.zero);
        rest.LebOn();
        Host.Step();
        Assert.True(leb.enabled && rb.velocity.z > 0);
        // ON(1) releases the hook: the rope is hidden, no pull is applied, and the button replaces
        // the menu.
        ui.ON(1);
        rb.velocity = Vector3.zero;
        Host.Step();
        Assert.True(!rope.enabled && rb.velocity == Vector3.zero && ui.Button.activeSelf && !ui.Menu.activeSelf);
        var cp = new GameObject("checkpoint"); cp.transform.position = new Vector3(50, 0, 0);
        var nt = Part<NewRespanTock>(); nt.Respawned = leb; nt.NewRespawn = cp;
        // A trigger tagged Player stores the checkpoint, and RespBut then moves the car there with
        // zero velocity.
        Trigger(nt, "OnTriggerEnter", "Player");
        car.transform.position = new Vector3(80, 0, 5); rb.velocity = Vector3.one;
        ui.RespBut();
        Assert.True(car.transform.position == cp.transform.position && rb.velocity == Vector3.zero);
        Assert.Equal(new[] { Appodeal.INTERSTITIAL }, Appodeal.Shown);
        // With NoADS equal to the SecretKey, the second respawn shows no interstitial, so the list
        // keeps one entry.
        ObscuredPrefs.SetString("NoADS", "k");
        ui.RespBut();
        Assert.Single(Appodeal.Shown);
    }

    [Fact] // ON with nothing in reach hooks nothing; a checkpoint entered by another tag changes nothing
    public void WinchOutOfReachAndOtherTag()
    {
        Hud();
        // 16 units ahead is beyond the winch's reach, where 10 was within it.
        Part<BoxCollider>().transform.position = new Vector3(0, 0, 16);
        ui.ON(0);
        Host.Step();
        Assert.True(!car.GetComponent<LineRenderer>().enabled && rb.velocity == Vector3.zero);
        var nt = Part<NewRespanTock>(); nt.Respawned = leb; nt.NewRespawn = new GameObject();
        // An Untagged trigger leaves Respawned unset.
        Trigger(nt, "OnTriggerEnter", "Untagged");
        Assert.Null(leb.Respawned);
    }

    [Fact] // Deep water counts the slider down and takes 50 health every 5 s until it ends
    public void DeepWater()
    {
        Hud();
        // timers 5 and maxHealth 200 leave room to see the countdown and two 50-point losses.
        rcc.maxHealth = rcc.curHealth = 200; ui.timers = 5;
        ui._Gluboko(0);
        // After 2 s the slider has counted from 5 to 3 with no loss yet; the first loss lands by
        // 5.1 s and the second by 10.1 s.
        Host.Run(2);
        Assert.True(ui._Gridroudar.gameObject.activeSelf && leb.Gidroudar);
        Assert.Equal(3f, ui._Gridroudar.value, 1); Assert.Equal(200, rcc.curHealth);
        Host.Run(3.1f);
        Assert.Equal(150, rcc.curHealth);
        Host.Run(5);
        Assert.Equal(100, rcc.curHealth);
        // _Gluboko(1) ends the state: the slider hides, and health stays 100 through 6 more
        // seconds.
        ui._Gluboko(1);
        Host.Run(6);
        Assert.True(!ui._Gridroudar.gameObject.activeSelf && rcc.curHealth == 100);
    }

    [Fact] // Rewarded videos refuel, repair and add the run's money again on a later frame; closed early they grant nothing
    public void RewardedRefuelRepairDouble()
    {
        Hud();
        var bg = Obj(); bg.AddComponent<Button>(); bg.AddComponent<Image>();
        var b = bg.AddComponent<revbenz>(); b.curh = ui;
        var dg = Obj(); dg.AddComponent<Button>(); dg.AddComponent<Image>();
        var d = dg.AddComponent<revdamage>(); d.curh = ui;
        var sm = Obj().AddComponent<skymap>(); sm.Price = 500; sm.EXP = 70;
        var xg = Obj(); var x = xg.AddComponent<revx2offline>();
        x.sm = sm; x.Money_Exp = true; x.Money = "Money"; x.buttons = Part<Button>(); x.RevatdsText = Part<Text>();
        x.TextRev = Obj(); x.Colors = new[] { Color.black, Color.white }; x.Textx2 = Parts<Text>(1);
        Load(bg, dg, xg);
        Host.Step();
        Assert.True(bg.GetComponent<Button>().interactable && x.buttons.interactable);
        rcc.fuelInput = 0.2f; rcc.canControl = false; rcc.curHealth = 10;
        ObscuredPrefs.SetInt("Money", 1200);
        // A video closed early (false) grants nothing and leaves the double-money object shown.
        foreach (IRewardedVideoAdListener l in new IRewardedVideoAdListener[] { b, d, x }) l.onRewardedVideoClosed(false);
        Assert.True(rcc.fuelInput == 0.2f && rcc.curHealth == 10 && ObscuredPrefs.GetInt("Money") == 1200 && xg.activeSelf);
        // pokaz grants nothing at once; the reward appears only after the next frame, which is why
        // each pokaz is followed by Host.Step.
        b.pokaz();
        Assert.Equal(0.2f, rcc.fuelInput);
        Host.Step();
        Assert.True(rcc.fuelInput == 1 && rcc.canControl);
        d.pokaz();
        Host.Step();
        Assert.Equal(100, rcc.curHealth);
        // Doubling adds the map's Price 500 to the 1200 balance, giving 1700, and hides its own
        // object.
        x.pokaz();
        Host.Step();
        Assert.Equal(1700, ObscuredPrefs.GetInt("Money"));
        Assert.True(x.RevatdsText.text == "500" && x.TextRev.activeSelf && !xg.activeSelf);
    }

    [Fact] // With Network 1 the winch link, the installed part and the light go through the car's PhotonView
    public void NetworkSyncThroughRpc()
    {
        // With Network 1 the changes go through the car's PhotonView, and NivaWheels 1 shows wheel
        // part 1 at load.
        PlayerPrefs.SetInt("Network", 1); ObscuredPrefs.SetInt("NivaWheels", 1);
        var parts = Objects(2);
        TestItem t = null;
        Hud(c =>
        {
            t = c.AddComponent<TestItem>();
            t.Pv = c.GetComponent<PhotonView>(); t.Nc = c.GetComponent<NameCAR>(); t.ItemName = "Wheels";
            t.item = new[] { new ittest { item = new[] { parts[0] } }, new ittest { item = new[] { parts[1] } } };
        });
        Assert.True(parts[1].activeSelf && !parts[0].activeSelf);
        // An RPC whose first argument is 0 is expected to select wheel part 0 over the saved 1.
        t.Pv.RPC("_ON", PhotonTargets.AllBuffered, 0, null, 0); // another player's choice for this car
        Assert.True(parts[0].activeSelf && !parts[1].activeSelf);
        // After the networked start-up the winch is linked and the light is still off; LightOnOff
        // then turns it on.
        Assert.Same(tock.T[1], leb.A); Assert.False(ln.Light.activeSelf);
        ui.LightOnOff();
        Assert.True(ln.Light.activeSelf && ln.RearLight.day_n && ui._Light.color == Color.red);
        Assert.False(ErrorLogged(""));
    }
}
