/*
 * Drives skymap, the level controller, through its cargo, trial, weather and scene-button paths,
 * and also covers the spawners and the trailer cargo component, all built from bare GameObjects in
 * a SceneTest host. Sky and Player assemble a skymap and a GamePlayerSet with every field the
 * tests set. The tests call the public handlers in the order a player would press them, then
 * assert on active flags, texts, RenderSettings, prefs and the active scene. Many asserts depend
 * on earlier calls in the same test, such as _StartRegim before Cargoup, so reordering steps
 * changes the expected values.
 */
using System;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
    /// <summary>
    /// Fills every GameObject, Text and Material field of a skymap; o[0] to o[8] go to the
    /// single-object fields in order. When car is given, the spawner slot is replaced by a new
    /// object whose CarSpawner holds just that car. The day object gets a Light because Day()
    /// colours it. One Host.Step after Load lets start-up run before the caller asserts.
    /// </summary>
    static skymap Sky(bool fog = false, bool dn = true, GameObject car = null)
    {
        var go = Obj("sky");
        var s = go.AddComponent<skymap>();
        var o = Objects(9);
        s.Spawner = o[0]; s.ModeEverevomet = o[1]; s.GameUI = o[2]; s.Pause = o[3]; s.FrExit = o[4];
        s.TextGame = o[5]; s.Finish = o[6]; s.day = o[7]; s.night = o[8];
        if (car != null) { s.Spawner = Obj("spawner"); s.Spawner.AddComponent<CarSpawner>().Car = new[] { car }; }
        s.day.AddComponent<Light>();
        s.Cargo = Objects(2); s.Waypoint = Objects(1); s.Free = Objects(1); s.Trial = Objects(3); s.Trophy = Objects(2);
        s.StartGame = Objects(5); s._MUD = Objects(2);
        var t = Parts<Text>(5);
        s.Revard = t[0]; s.Eperience = t[1]; s.Slojno = t[2]; s.Pri = t[3]; s.ExpFinish = t[4];
        s.skyday = new Material(); s.skynight = new Material(); s.skyfogday = new Material(); s.skyfognight = new Material();
        s.fogcolor = new[] { Color.black, Color.blue }; s.LightDay = new[] { Color.green, Color.red };
        s.fog = fog; s.dn = dn; s.mainmenu = "Menu"; s.restart = "Level1";
        Load(go);
        Host.Step();
        return s;
    }

    /// <summary>
    /// Builds the Player-tagged car with controller, rigidbody, trailer and three cargo objects.
    /// Price, _EXP and ExpTrial are the numbers the level texts are checked against. With prefab
    /// true the car comes from Host.Prefab and Load is skipped, so it only enters the level through
    /// a spawner.
    /// </summary>
    static GamePlayerSet Player(bool prefab = false)
    {
        var go = prefab ? Host.Prefab("car") : Obj("car");
        go.tag = "Player";
        var p = go.AddComponent<GamePlayerSet>();
        p.RCC = go.AddComponent<RCC_CarControllerV3>(); p.RB = go.AddComponent<Rigidbody>();
        p.Trailer = new GameObject("trailer"); p.gruz = Objects(3);
        p.Price = 900; p._EXP = new[] { 10, 100, 1000 }; p.Slojn = "HARD"; p.ExpTrial = new[] { 5, 6, 7 };
        if (!prefab) Load(go);
        return p;
    }

    [Fact] // Cargo mode from the start panel through cargo choice, drive, pause and finish
    public void CargoLevelFlow()
    {
        var s = Sky(); var p = Player();
        // With no regime chosen, skymap starts in cargo mode with the mode panel open and no cargo
        // panel yet.
        Assert.True(s._Cargo && s.ModeEverevomet.activeSelf && !s.Cargo[0].activeSelf);
        s.StartGam(); s._StartRegim();
        // Cargo 0 of _EXP {10,100,1000} shows as FROM 10 TO 20, so the cargo range runs from the
        // value to twice the value.
        Assert.Equal(("900", "FROM 10 TO 20", "HARD"), (s.Revard.text, s.Eperience.text, s.Slojno.text));
        // Choosing the regime loads cargo 0 and the trailer but keeps the car frozen (canControl
        // false) until _StartGame.
        Assert.True(p.gruz[0].activeSelf && p.Trailer.activeSelf && s.StartGame[0].activeSelf && s.Cargo[1].activeSelf && !p.RCC.canControl);
        // Cargoup moves to cargo 1 and OnsCargo applies it, so only gruz[1] stays on and the range
        // becomes 100 to 200.
        s.Cargoup(); s.OnsCargo();
        Assert.True(p.gruz[1].activeSelf && !p.gruz[0].activeSelf && !p.gruz[2].activeSelf);
        Assert.Equal("FROM 100 TO 200", s.Eperience.text);
        s._StartGame();
        // _StartGame releases the car and draws EXP inside the range on show, here 100..200 for
        // cargo 1.
        Assert.True(p.RCC.canControl && !p.RB.isKinematic && s.GameUI.activeSelf && s._MUD[1].activeSelf && !s.StartGame[0].activeSelf);
        Assert.Equal(900, s.Price); Assert.InRange(s.EXP, 100, 200);
        // Pause and Resume switch car control and the pause panel together.
        s.PauseBut();
        Assert.True(!p.RCC.canControl && s.Pause.activeSelf);
        s.Resume();
        Assert.True(p.RCC.canControl && !s.Pause.activeSelf);
        s._Finish();
        // The finish panel repeats the price and the EXP drawn at start, then the trailer and
        // cargo are hidden and the car is frozen.
        Assert.Equal(("900", "" + s.EXP), (s.Pri.text, s.ExpFinish.text));
        Assert.True(s.Finish.activeSelf && !p.Trailer.activeSelf && !p.gruz[1].activeSelf && !p.RCC.canControl);
    }

    [Fact] // Trial mode opens the saved map at once; the car it spawns shows and pays that map's range; only a later finished map is saved
    public void TrialOpensSavedMapAndSavesProgress()
    {
        // Regim 3 selects trial mode and MapTrial 2 the saved map, so start-up shows Trial[2] at
        // once and skips the mode panel.
        PlayerPrefs.SetInt("Regim", 3); PlayerPrefs.SetInt("MapTrial", 2);
        // The car only exists once the spawner runs, hence the extra step before _Find looks it
        // up.
        var s = Sky(car: Player(prefab: true).gameObject);
        Assert.True(s._Trial && s.Trial[2].activeSelf && !s.Trial[0].activeSelf && !s.Trial[1].activeSelf);
        Assert.True(s.StartGame[3].activeSelf && !s.ModeEverevomet.activeSelf && s.Spawner.activeSelf);
        Host.Step();
        s._Find(); s.ONsTrial();
        // ExpTrial[2] = 7 gives FROM 7 TO 21, so trial ranges run to three times the value, unlike
        // the cargo doubling.
        Assert.Equal("FROM 7 TO 21", s.Eperience.text);
        s._StartGame();
        Assert.InRange(s.EXP, 7, 21);
        // Finishing map 2 leaves the saved 2, while finishing map 3 stores 3.
        s.finishmaptrial = 2;
        s._Finish();
        Assert.True(PlayerPrefs.GetInt("MapTrial") == 2 && s.Finish.activeSelf);
        s.finishmaptrial = 3;
        s._Finish();
        Assert.Equal(3, PlayerPrefs.GetInt("MapTrial"));
    }

    [Fact] // Weather at start and by button; MainMenu, Restart and ChMode load their scenes
    public void WeatherAndSceneButtons()
    {
        // fog true with dn false picks the fog night skybox, fogcolor[1] and the night object.
        var s = Sky(fog: true, dn: false);
        Assert.True(RenderSettings.fog && RenderSettings.skybox == s.skyfognight && s.night.activeSelf && !s.day.activeSelf);
        Assert.Equal(Color.blue, RenderSettings.fogColor);
        // Day() turns fog off, uses the plain day skybox and colours the day light with
        // LightDay[1].
        s.Day();
        Assert.True(!RenderSettings.fog && RenderSettings.skybox == s.skyday && s.day.activeSelf && !s.night.activeSelf);
        Assert.Equal(Color.red, s.day.GetComponent<Light>().color);
        // MainMenu and Restart load the scenes named in mainmenu and restart. ChMode's target,
        // SelectLevel, is not taken from any field set in Sky.
        s.MainMenu();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Sky().Restart();
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Sky().ChMode();
        Assert.Equal("SelectLevel", SceneManager.GetActiveScene().name);
    }

    [Fact] // A stored value changed behind ObscuredPrefs makes skymap wipe the prefs and quit
    public void AlteredPrefsWipeAndQuit()
    {
        PlayerPrefs.DeleteAll();
        ObscuredPrefs.SetInt("SelectPlayer", 1);
        PlayerPrefs.Save();
        // The saved file is split on tabs and the first character of the third field is swapped
        // between A and B, so the stored value is sure to differ after Reload.
        var f = File.ReadAllText(PlayerPrefs.FilePath).Split('\t');
        f[2] = (f[2][0] == 'A' ? "B" : "A") + f[2].Substring(1);
        File.WriteAllText(PlayerPrefs.FilePath, string.Join("\t", f));
        PlayerPrefs.Reload();
        // Loading skymap next to a CarSpawner must delete the altered key and request exactly one
        // quit.
        var sky = Obj(); sky.AddComponent<skymap>();
        var sp = Obj(); sp.AddComponent<CarSpawner>().Car = new[] { Host.Prefab("c0"), Host.Prefab("c1") };
        Load(sky, sp);
        Assert.False(ObscuredPrefs.HasKey("SelectPlayer"));
        Assert.Equal(1, Application.quitRequests);
    }

    [Fact] // The spawners place the chosen car, player, map and networked prefabs
    public void SpawnersPlaceTheirPrefabs()
    {
        // SelectPlayer 1 and PlayerID 1 pick the second car prefab and the second player prefab.
        ObscuredPrefs.SetInt("SelectPlayer", 1); PlayerPrefs.SetInt("PlayerID", 1);
        var cs = Obj(); cs.transform.position = new Vector3(1, 2, 3);
        cs.AddComponent<CarSpawner>().Car = new[] { Host.Prefab("c0"), Host.Prefab("c1") };
        var pts = Objects(4);
        // Four spawn points at x = 10, 20, 30 and 40. Point 0 is turned 90 degrees about y and
        // also serves as the Photon demo's spawn point.
        for (int i = 0; i < 4; i++) pts[i].transform.position = new Vector3(10 * i + 10, 0, 0);
        pts[0].transform.rotation = Quaternion.Euler(0, 90, 0);
        var so = Obj(); var off = so.AddComponent<SpawnerOffline>();
        off.Player = new[] { Host.Prefab("p0"), Host.Prefab("p1") }; off.SpawnPoints = Array.ConvertAll(pts, g => g.transform);
        var im = Obj(); var map = im.AddComponent<InstMap>(); map.Maps = new[] { Host.Prefab("m0"), Host.Prefab("m1") }; map.IDMap = 1;
        var veh = Host.Prefab("Jeep"); veh.AddComponent<RCC_CarControllerV3>();
        // Registers the Jeep under its PhotonVehicles path and a prefab under "1". The net(Clone)
        // check below expects that prefab to be instantiated.
        Resources.Add("PhotonVehicles/Jeep", veh); Resources.Add("1", Host.Prefab("net"));
        var cam = Part<RCC_Camera>();
        var pd = Obj(); var demo = pd.AddComponent<RCC_PhotonDemo>();
        demo.selectableVehicles = new[] { veh.GetComponent<RCC_CarControllerV3>() }; demo.spawnPoint = pts[0].transform;
        var g = Obj(); g.AddComponent<PhotonView>(); g.AddComponent<gameobj>();
        Load(cs, so, im, pd, g);
        Host.Step();
        // The car lands on its spawner's position (1,2,3), and the player lands on one of the four
        // points.
        Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("c1(Clone)").transform.position);
        Assert.Contains(GameObject.Find("p1(Clone)").transform.position.x, new[] { 10f, 20, 30, 40 });
        Assert.Equal("m1(Clone)", map.inst_obj.name);
        Assert.NotNull(GameObject.Find("net(Clone)"));
        var car = cam.playerCar;
        // The demo spawns the Jeep at point 0 raised one unit, (10,1,0), gives it control, keeps
        // it upright and faces it along +x from the 90 degree turn.
        Assert.True(car.transform.position == new Vector3(10, 1, 0) && car.GetComponent<RCC_CarControllerV3>().canControl);
        Assert.True(Vector3.Distance(car.transform.rotation * Vector3.up, Vector3.up) < 1e-4f && Vector3.Distance(car.transform.forward, new Vector3(1, 0, 0)) < 1e-4f);
        // A second Spawn destroys the first car, which Unity's bool conversion then reports as
        // false, and places the new one at (10,2,0).
        demo.Spawn();
        Assert.False(car);
        Assert.Equal(new Vector3(10, 2, 0), cam.playerCar.transform.position);
    }

    [Fact] // Each cargo button shows its one cargo, the off button none; moneyst shows the coins
    public void TrailerCargoButtons()
    {
        PlayerPrefs.SetInt("TotalCoins", 750);
        var go = Obj(); go.AddComponent<PhotonView>();
        var g = go.AddComponent<gruz>();
        var c = Objects(4);
        g.Cargo1 = c[0]; g.Cargo2 = c[1]; g.Cargo3 = c[2]; g.Cargo4 = c[3];
        // With tr4 set, Cargo4 is expected at _Pos in local space once its button is pressed.
        g.tr4 = true; g._Pos = new Vector3(0, 1, 0); g.moneystext = Part<Text>();
        Load(go);
        for (int i = 0; i < 4; i++)
        {
            // Buttons are reached by name through SendMessage, and each press must leave exactly
            // cargo i on.
            go.SendMessage("_Cargo" + (i + 1) + "_button");
            for (int k = 0; k < 4; k++) Assert.Equal(i == k, c[k].activeSelf);
        }
        Assert.Equal(new Vector3(0, 1, 0), c[3].transform.localPosition);
        go.SendMessage("_Cargo_Off_button");
        Assert.DoesNotContain(c, o => o.activeSelf);
        // moneyst copies TotalCoins, 750, into moneystext.
        go.SendMessage("moneyst");
        Assert.Equal("750", g.moneystext.text);
    }
}
