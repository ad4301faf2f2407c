/*
 * Drives the game's world scripts the way a running scene would and checks their effects:
 * day-night colours, trigger swaps, followers, timers, UI, reset keys and click masks. Each fact
 * builds components inactive through the helpers below and sets their fields. It then loads them
 * and advances time with Host.Step or Host.Run, or sends input and trigger messages, and asserts
 * on the resulting objects, materials and render settings. Fields must be set before a component's
 * object is loaded, because loading is what runs Awake and OnEnable. Every fact starts from the
 * blank host and prefs the base constructor leaves.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Utility;
using Xunit;

public class WorldTests : SceneTest
{
    /// <summary>
    /// Names the inactive object after the component type, so a test can set fields before the
    /// first Awake.
    /// </summary>
    static T New<T>(string tag = "Untagged") where T : Component { return Obj(typeof(T).Name, tag).AddComponent<T>(); }
    /// <summary>
    /// Loads each component's object in argument order and then runs exactly one frame, so Start
    /// and a first Update have both happened before the test asserts.
    /// </summary>
    static void Up(params Component[] cs) { foreach (Component c in cs) Load(c.gameObject); Host.Step(); }
    /// <summary>
    /// The message is "OnTrigger" plus m, so m must be "Enter", "Stay" or "Exit"; for example
    /// T(zone, "Enter", "Player") sends OnTriggerEnter with a BoxCollider on a new object tagged
    /// Player.
    /// </summary>
    static void T(Component c, string m, string tag) { Trigger(c, "OnTrigger" + m, tag); }
    /// <summary>
    /// Allows 0.001 units of error, since these positions pass through float rotations and offsets;
    /// the failure message shows both vectors.
    /// </summary>
    static void Near(Vector3 e, Vector3 a) { Assert.True(Vector3.Distance(e, a) < 1e-3f, e + " != " + a); }

    /// <summary>
    /// Builds a cycle from black to white with two empty Day_Smena slots and two cameras. The red
    /// Color_Finished lets a test see that the material has not yet been written by the cycle.
    /// </summary>
    static ColorDay Day(float speed)
    {
        var cd = New<ColorDay>();
        cd.DayNight = speed; cd.Day_Night = new[] { Color.black, Color.white }; cd.Day_Smena = new Color[2];
        cd.Color_Finished = Color.red; cd.mat = new Material(); cd.Directional = Part<Light>(); cd.Cam = Parts<Camera>(2);
        return cd;
    }

    static FuelOns Fuel()
    {
        // The collider sits on the fuel object itself while the canister is a separate active
        // object, so the test can watch both disappear and return.
        var f = New<FuelOns>(); f.Canistr = new GameObject("can"); f.Col = f.gameObject.AddComponent<BoxCollider>();
        return f;
    }

    static TriggerNewMission Mission()
    {
        // The mission object carries its own renderer and collider, which the tests expect to be
        // hidden or disabled.
        var m = New<TriggerNewMission>(); m.gameObject.AddComponent<MeshRenderer>(); m.gameObject.AddComponent<BoxCollider>();
        // The task starts inactive so that ZadanieOn's activation is visible.
        m.Convas = new GameObject("canvas"); m.Zadanie = new GameObject("task"); m.Zadanie.SetActive(false);
        return m;
    }

    static AlphaButtonClickMask Mask(Texture2D tex, Rect rect)
    {
        // The sprite covers only the texture area given by rect, so a test can pick which atlas
        // pixels the button shows.
        var go = Obj("button"); var img = go.AddComponent<Image>(); img.sprite = Sprite.Create(tex, rect, Vector2.zero);
        // With a 100×100 size and the pivot at (1,1) placed at (200,200), the image spans screen
        // coordinates 100 to 200 on both axes.
        img.rectTransform.sizeDelta = new Vector2(100, 100); img.rectTransform.pivot = Vector2.one;
        img.rectTransform.position = new Vector3(200, 200, 0);
        return go.AddComponent<AlphaButtonClickMask>();
    }

    [Fact] // The cycle colour lights the scene a frame late, a zone fogs by distance and holds its tint beyond 90, the garage tints by cursor
    public void DayNightZonesAndGarage()
    {
        // The player is loaded before the cycle so the cycle can find it by the Player tag; the
        // test later checks it holds this exact object.
        var player = Obj("car", "Player");
        var cd = Day(1);
        var zone = New<MapColorColliders>(); zone.CD = cd; zone.color = Color.blue; zone.transform.position = new Vector3(40, 0, 0);
        var g = New<ColorGarage>(); g.Day_Smena = new[] { Color.black, Color.white };
        g.Color_Finished = new[] { Color.clear, Color.blue, Color.clear }; g.Directional = Part<Light>();
        // The cursor sits at three quarters of both screen axes; the garage light is expected to
        // be (0.25, 0.25, 0.75) for this position.
        Screen.width = 1920; Screen.height = 1080; Input.mousePosition = new Vector3(1440, 810, 0);
        Load(player);
        Up(cd, zone, g);
        // After Up's single frame the material still shows red; only the next Step brings it and
        // the other targets to the cycle's grey.
        Assert.Equal(Color.red, cd.mat.color);
        Assert.Equal(new Color(0.25f, 0.25f, 0.75f), g.Directional.color);
        Host.Step();
        var grey = new Color(0.21f, 0.21f, 0.21f);
        Assert.Same(player, cd.Player);
        foreach (Color c in new[] { cd.Directional.color, RenderSettings.fogColor, cd.Cam[0].backgroundColor, cd.mat.color })
            Assert.Equal(grey, c);
        // The zone is 40 units from the player at the origin. The expected fog therefore ends at
        // that distance, starts at a quarter of it (10), and the second camera's far plane is
        // clipped to 40.
        T(zone, "Enter", "Player");
        Host.Step();
        Assert.True(cd.fog); Assert.Equal(Color.blue, cd.Day_Smena[0]);
        Assert.Equal(10f, RenderSettings.fogStartDistance, 3); Assert.Equal(40f, RenderSettings.fogEndDistance, 3);
        Assert.Equal(40f, cd.Cam[1].far, 3);
        var tint = cd.Directional.color;
        // Moving the zone to 100 puts it past 90, where the test expects the light to keep the
        // tint it had.
        zone.transform.position = new Vector3(100, 0, 0);
        Host.Step();
        Assert.Equal(tint, cd.Directional.color);
        T(zone, "Exit", "Player");
        // TimeDay is read before the Step. The light afterwards equals grey of this earlier value,
        // so the colour applied lags one frame behind the cycle.
        float t = cd.TimeDay;
        Host.Step();
        Assert.False(cd.fog); Assert.False(cd.LerpColor);
        Assert.Equal(new Color(t, t, t), cd.Directional.color);
    }

    [Fact] // The cycle rises to just past 1, turns, falls to just under 0.2, turns again; fog is rerolled at the top
    public void DayCycle_TurnsAtItsEnds()
    {
        var cd = Day(1);
        Load(cd.gameObject);
        var ts = new List<float>();
        // Records TimeDay once per frame for 200 frames, enough to cover one rise and the
        // following fall.
        for (int i = 0; i < 200; i++) { Host.Step(); ts.Add(cd.TimeDay); }
        int top = ts.IndexOf(ts.Max()), low = ts.IndexOf(ts.Min());
        // The peak must overshoot 1 by at most 0.0101 and the trough undershoot 0.2 by at most
        // 0.01, so the turn happens one step past each end.
        Assert.InRange(ts[top], 1.0001f, 1.0101f); Assert.InRange(ts[low], 0.19f, 0.1999f);
        Assert.InRange(top, 75, 85); Assert.True(low > top);
        // Five frames after each extreme the value has moved back, which shows the direction
        // really reversed rather than stopped.
        Assert.True(ts[top + 5] < ts[top] && ts[low + 5] > ts[low]);
        // FoggetDay is expected to follow the rerolled random value, true for 50 or less.
        Assert.Equal(cd.random <= 50, cd.FoggetDay);
    }

    [Fact] // The world triggers swap renderers, objects, materials and soft bodies (stayed in for two physics steps)
    public void TriggerSwaps()
    {
        // wheelmass on the player's car is where the swamp trigger is expected to set Boloto.
        var car = Obj("car", "Player"); var wm = car.AddComponent<wheelmass>();
        var fog = New<TriggerFog>(); var fogR = fog.gameObject.AddComponent<MeshRenderer>(); fogR.enabled = false;
        var gz = New<TriggerGraz>(); var gzR = gz.gameObject.AddComponent<MeshRenderer>(); gzR.enabled = false;
        var ms = Mission();
        var off = New<Trigger_Off>(); off.particula = new GameObject("rain");
        var al = New<alpha_object>(); var img = al.gameObject.AddComponent<Image>();
        var tr = New<trophyarials>(); tr.old = new GameObject("old"); tr.news = new GameObject("new"); tr.news.SetActive(false);
        var tt = New<terriantext>(); tt.mc = Part<MeshCollider>(); tt.materialArray = new PhysicMaterial(); tt.materialArray1 = new PhysicMaterial();
        var w = New<waters11>(); w.mats = new Material(); w.graz = new GameObject("grass");
        var bo = New<TrigeerBoloto>();
        var gg = New<grazgraphic>(); gg.pb = Parts<PsoftBody>(2); gg.high = new GameObject("high"); gg.good = new GameObject("good"); gg.fake = new GameObject("fake");
        var og = New<ongrazz>(); og.pb = Part<PsoftBody>(); og.fake = new GameObject("fake2");
        // The soft bodies start disabled so that enabling them from Stay messages is visible.
        foreach (PsoftBody p in gg.pb.Append(og.pb)) p.enabled = false;
        // Graphics 1 selects the branch that shows the high object; the graphics 0 branch is tried
        // at the end.
        PlayerPrefs.SetInt("Graphics", 1);
        Load(car);
        Up(fog, gz, ms, off, al, tr, tt, w, bo, gg, og);
        // Before any trigger the mission canvas is hidden and the water material has its dry
        // glossiness of 0.01.
        Assert.False(ms.Convas.activeSelf); Assert.Equal(0.01f, w.mats.GetFloat("_Glossiness"));
        foreach (Component c in new Component[] { fog, gz, ms, tr, bo }) T(c, "Enter", "Player");
        // gg gets two Stay messages; after the second one its pb[1] is expected to be enabled.
        foreach (Component c in new Component[] { tt, gg, gg, og }) T(c, "Stay", "Player");
        // The alpha object is expected to fade to 0 on a Windshield enter, and a later Player exit
        // must not undo it. Trigger_Off reacts to Windshield and waters11 to the "waters" tag.
        T(al, "Exit", "Player"); T(off, "Enter", "Windshield"); T(al, "Enter", "Windshield"); T(al, "Exit", "Player"); T(w, "Enter", "waters");
        Assert.True(fogR.enabled && gzR.enabled && ms.Convas.activeSelf && tr.news.activeSelf && wm.Boloto);
        Assert.False(ms.GetComponent<MeshRenderer>().enabled || tr.old.activeSelf || off.particula.activeSelf || w.graz.activeSelf);
        Assert.Equal(0f, img.crossFadeTarget); Assert.Same(tt.materialArray, tt.mc.sharedMaterial); Assert.Equal(0.91f, w.mats.GetFloat("_Glossiness"));
        Assert.True(gg.pb[1].enabled && gg.high.activeSelf && og.pb.enabled); Assert.False(gg.good.activeSelf || gg.fake.activeSelf || og.fake.activeSelf);
        // The trophy, alpha and rain triggers are not sent a Player exit here; the last two are
        // released by their own tags on the next line.
        foreach (Component c in new Component[] { fog, gz, ms, tt, bo, gg, og }) T(c, "Exit", "Player");
        // Leaving "waters" and then entering "vklgr" is expected to restore both the grass and the
        // 0.01 glossiness.
        T(off, "Exit", "Windshield"); T(al, "Exit", "Windshield"); T(w, "Exit", "waters"); T(w, "Enter", "vklgr");
        Assert.False(fogR.enabled || gzR.enabled || ms.Convas.activeSelf || wm.Boloto || gg.pb[1].enabled || gg.high.activeSelf || og.pb.enabled);
        Assert.True(ms.GetComponent<MeshRenderer>().enabled && off.particula.activeSelf && w.graz.activeSelf && gg.fake.activeSelf && og.fake.activeSelf);
        Assert.Equal(1f, img.crossFadeTarget); Assert.Same(tt.materialArray1, tt.mc.sharedMaterial); Assert.Equal(0.01f, w.mats.GetFloat("_Glossiness"));
        // With graphics 0, a Stay and Exit pair must leave the good object hidden and the fake one
        // shown.
        gg.graphics = 0; T(gg, "Stay", "Player"); T(gg, "Exit", "Player");
        Assert.True(!gg.good.activeSelf && gg.fake.activeSelf);
        // ZadanieOn is expected to show the task and turn off the mission object's own collider
        // and renderer.
        ms.SendMessage("ZadanieOn");
        Assert.True(ms.Zadanie.activeSelf); Assert.False(ms.GetComponent<BoxCollider>().enabled || ms.GetComponent<MeshRenderer>().enabled);
    }

    [Fact] // The windmill turns while the player is near; the underwater camera follows and shows its panel in t1
    public void MillAndUnderwaterCamera()
    {
        // The camera carries both SmoothFollow, whose mode the test switches, and CamPodVod, which
        // owns the panel.
        var cam = Obj("cam", "MainCamera"); var sf = cam.AddComponent<SmoothFollow>(); var pv = cam.AddComponent<CamPodVod>();
        pv.Panel = new GameObject("panel"); cam.transform.localPosition = new Vector3(1, 5, 2);
        var blur = New<CamBlur>(); blur.My = blur.transform; blur.x = 0.5f; blur.z = -1;
        var mill = New<WindMill>(); mill.Speed = 2; mill.Mill = new GameObject("blades").transform;
        Load(cam);
        Up(blur, mill);
        // In the default mode the blur sits at the camera's (1,5,2) plus (x, −1.2, z) = (1.5, 3.8,
        // 1).
        Assert.False(pv.Panel.activeSelf); Near(new Vector3(1.5f, 3.8f, 1), blur.transform.position);
        sf.cameraMode = CameraMode.Salon; Host.Step();
        // In Salon mode its local position becomes (x, 1.2, z) = (0.5, 1.2, −1) and no longer adds
        // the camera's position.
        Near(new Vector3(0.5f, 1.2f, -1), blur.transform.localPosition);
        T(blur, "Enter", "t1"); Assert.True(pv.Panel.activeSelf);
        T(blur, "Exit", "t1"); Assert.False(pv.Panel.activeSelf);
        T(mill, "Enter", "Player"); Host.Step(); Host.Step();
        // After the two Steps inside the trigger with Speed 2, the blades stand at 356°, 4° short
        // of a full turn.
        Assert.Equal(356f, mill.Mill.localEulerAngles.z, 2);
        T(mill, "Exit", "Player"); Host.Step();
        // One more Step after the player leaves must not turn the blades further.
        Assert.Equal(356f, mill.Mill.localEulerAngles.z, 2);
    }

    [Fact] // In Grazz1 mud each wheel's forward ray deforms the soft body it hits, every 0.3 s
    public void MudDeformation()
    {
        // The mud is a unit box at (10,0,5), so its faces lie at z 4.5 and z 5.5.
        var mud = Obj("mud"); var pb = mud.AddComponent<PsoftBody>(); mud.AddComponent<BoxCollider>(); mud.transform.position = new Vector3(10, 0, 5);
        var gz = New<GrazON>(); gz.one = 0.7f; gz.wheel1 = new[] { new GameObject("w1").transform, new GameObject("w2").transform };
        gz.wheel1[0].position = new Vector3(10, 0, 0);
        // One wheel faces +z from z 0 and the other faces −z from z 10, so each forward ray hits a
        // different face of the mud.
        gz.wheel1[1].position = new Vector3(10, 0, 10); gz.wheel1[1].rotation = Quaternion.Euler(0, 180, 0);
        Load(mud, gz.gameObject);
        Host.Run(0.4f);
        // Without a Stay from Grazz1, 0.4 s passes with no deformation at all.
        Assert.Empty(pb.deformations);
        T(gz, "Stay", "Grazz1");
        Host.Run(0.3f);
        Assert.Equal(2, pb.deformations.Count);
        var d = pb.deformations[0];
        // The first hit is on the near face at z 4.5 with normal back. Its radius comes from the
        // field one (0.7) and its strength is 1.
        Near(new Vector3(10, 0, 4.5f), d.point); Near(Vector3.back, d.normal); Assert.Equal(0.7f, d.radius); Assert.Equal(1f, d.strength);
        Near(new Vector3(10, 0, 5.5f), pb.deformations[1].point);
        T(gz, "Exit", "Grazz1");
        Host.Run(0.6f);
        // After the exit, a further 0.6 s, two intervals of 0.3, adds nothing.
        Assert.Equal(2, pb.deformations.Count);
    }

    [Fact] // A picked-up fuel canister and its collider come back after 5 seconds
    public void FuelCanister_ComesBackAfterFiveSeconds()
    {
        var f = Fuel();
        Up(f);
        T(f, "Enter", "Player");
        Assert.False(f.Canistr.activeSelf || f.Col.enabled);
        // At 4.9 s the canister is still hidden; the next 0.2 s crosses the 5 second mark.
        Host.Run(4.9f);
        Assert.False(f.Canistr.activeSelf);
        Host.Run(0.2f);
        Assert.True(f.Canistr.activeSelf && f.Col.enabled); Assert.False(f.Ons);
    }

    [Fact] // A trigger entered by a collider of another tag changes nothing
    public void Triggers_OfAnotherTag_ChangeNothing()
    {
        var f = Fuel(); var ms = Mission();
        var tr = New<trophyarials>(); tr.old = new GameObject("old"); tr.news = new GameObject("new"); tr.news.SetActive(false);
        var w = New<waters11>(); w.mats = new Material(); w.graz = new GameObject("grass");
        var off = New<Trigger_Off>(); off.particula = new GameObject("rain");
        Up(f, ms, tr, w, off);
        // Car is not the Player tag these three react to, and water and rain are sent Player
        // instead of their own tags; none may change and none may log an error.
        foreach (Component c in new Component[] { f, ms, tr }) T(c, "Enter", "Car");
        T(w, "Enter", "Player"); T(off, "Enter", "Player");
        Assert.True(f.Canistr.activeSelf && f.Col.enabled && ms.GetComponent<MeshRenderer>().enabled && tr.old.activeSelf && w.graz.activeSelf && off.particula.activeSelf);
        Assert.False(ms.Convas.activeSelf || tr.news.activeSelf);
        Assert.Equal(0.01f, w.mats.GetFloat("_Glossiness"));
        Assert.DoesNotContain(Debug.Messages, m => m.StartsWith("Error: "));
    }

    [Fact] // Ground sound by wheel damping and speed, exhaust by gas
    public void CarSoundAndExhaust()
    {
        var car = New<RCC_CarControllerV3>();
        var wheel = Obj("wheel"); wheel.transform.parent = car.transform; var wc = wheel.AddComponent<WheelCollider>();
        var sg = New<SoundsGround>(); var au = sg.gameObject.AddComponent<AudioSource>(); sg.Wheels = wheel.AddComponent<RCC_WheelCollider>();
        sg.Sound = new[] { new AudioClip() }; sg.Volume = new[] { 0.4f, 0.6f }; sg.Pitch = new[] { 1.1f, 1.3f };
        var ex = New<_EXPAUST>(); ex.RCC = car; ex.PS = Parts<ParticleSystem>(2); ex.StartSize = new[] { 1f, 3f }; ex.StartSpeed = new[] { 2f, 6f };
        // With wheel damping 1 the test expects silence, volume 0 at pitch 0.7, whatever the
        // speed.
        wc.wheelDampingRate = 1;
        Load(wheel);
        Up(car, sg, ex);
        // The exhaust starts at the low ends of its ranges, for example speed 2 from
        // StartSpeed[0].
        Assert.Equal(0f, au.volume); Assert.Equal(0.7f, au.pitch); Assert.Equal(2f, ex.PS[1].startSpeed);
        // Damping 3 with speed 10 and gas 0.8 is expected to pick the first clip and bring volume
        // and pitch into their configured ranges.
        wc.wheelDampingRate = 3; car.speed = 10; car.gasInput = 0.8f;
        Host.Step();
        Assert.Same(sg.Sound[0], au.clip); Assert.InRange(au.volume, 0.4f, 0.6f); Assert.InRange(au.pitch, 1.1f, 1.3f);
        // High gas is expected to push the exhaust to the upper values StartSpeed[1] 6 and
        // StartSize[1] 3.
        Assert.Equal(6f, ex.PS[1].startSpeed); Assert.Equal(3f, ex.PS[0].startSize);
        // At speed 3 and gas 0.2, with damping still 3, the sound is expected to mute again and
        // the size to drop to 1.
        car.speed = 3; car.gasInput = 0.2f;
        Host.Step();
        Assert.Equal(0f, au.volume); Assert.Equal(0.7f, au.pitch); Assert.Equal(1f, ex.PS[0].startSize);
    }

    [Fact] // Springs stretch to their anchors, followers track their targets, river mass and pole wires are set
    public void FollowersSpringsAndWires()
    {
        var p = New<prujina>(); var t = Objects(12).Select(o => o.transform).ToArray();
        // Each B anchor is raised by 0.5 per spring above its A at the origin, so the springs are
        // 0, 0.5, 1 and 1.5 long.
        for (int i = 0; i < 4; i++) t[2 * i + 1].position = new Vector3(0, 0.5f * i, 0);
        p.FL_A = t[0]; p.FL_B = t[1]; p.FR_A = t[2]; p.FR_B = t[3]; p.RL_A = t[4]; p.RL_B = t[5]; p.RR_A = t[6]; p.RR_B = t[7];
        p.FL = t[8]; p.FR = t[9]; p.RL = t[10]; p.RR = t[11]; p.Test = 2; t[8].localScale = new Vector3(3, 1, 3);
        var target = new GameObject("target").transform; target.localPosition = new Vector3(1, 2, 3); target.rotation = Quaternion.Euler(0, 40, 0);
        var la = New<LockAt>(); la.TR = target; la.x = la.y = la.z = 1;
        var ft = New<FollowTarget>(); ft.target = target; ft.Distance = 1; ft.Height = 2; ft.Bok = 3; ft.RotX = 10; ft.RotY = -28;
        var rc = New<RiverCenter>(); var rb = rc.gameObject.AddComponent<Rigidbody>(); rc.transform.position = new Vector3(5, 0, 0); rb.centerOfMass = new Vector3(0, -0.5f, 0);
        var ls = Obj("wire"); var lr = ls.AddComponent<LineRenderer>(); var pole = ls.AddComponent<LineStolb>(); pole.T = 3;
        // Each point's tock is placed at x = its index + 1, so the wire points are expected at
        // (1,4,0) and (2,4,0).
        foreach (Tocks tk in Parts<Tocks>(2)) { tk.tock = new GameObject().transform; tk.tock.position = new Vector3(pole.points.Count + 1, 4, 0); pole.points.Add(tk.transform); }
        Load(ls);
        Up(p, la, ft, rc);
        // With Test 2 the y scales are length times 2, that is 0, 1, 2 and 3, while the FL x scale
        // of 3 is kept.
        Assert.Equal(new[] { 0f, 1f, 2f, 3f }, new[] { p.FL, p.FR, p.RL, p.RR }.Select(s => s.localScale.y).ToArray());
        Assert.Equal(3f, p.FL.localScale.x);
        // LockAt is expected at the target's (1,2,3) plus (x,y,z) = (1,1,1).
        Near(new Vector3(2, 3, 4), la.transform.localPosition);
        // The follower sits at the target plus (1,2,3). Its yaw of 68 is the target's 40 minus
        // RotY −28, and its pitch is RotX 10.
        Near(new Vector3(2, 4, 6), ft.transform.position); Near(Quaternion.Euler(10, 68, 0) * Vector3.forward, ft.transform.forward);
        rb.centerOfMass = Vector3.one; Host.Step();
        // The centre of mass set before loading is expected to be written back after the test
        // changes it.
        Near(new Vector3(0, -0.5f, 0), rb.centerOfMass);
        // With T 3 the line has three positions, and the script disables itself once it has set
        // them.
        Assert.Equal(3, lr.positionCount); Assert.False(pole.enabled);
        Near(new Vector3(1, 4, 0), lr.GetPosition(0)); Near(new Vector3(2, 4, 0), lr.GetPosition(1));
    }

    [Fact] // Timers hide, spawn and clear; F1 toggles the wipers; the UI sliders set bounds and a colour
    public void TimersKeysAndUi()
    {
        var rt = New<RotateTudaSuda>();
        var sp = New<ccccc>(); sp.f1111 = Host.Prefab("rock"); sp.transform.position = new Vector3(3, 0, 0);
        var ch = New<clearchat>(); ch.t = Part<Text>(); ch.t.text = "hi";
        var an = New<Animation_Control>(); an.animator = Part<Animator>(); an.animator.SetBool("Move_Stop", true);
        var us = New<uisliders>(); us.sl = Part<Slider>(); us.tr = Part<RectTransform>(); us.minvalue = 2; us.maxvalue = 8;
        var cp = New<ColorPickerBySliders>(); var s = Parts<Slider>(3); cp.redSlider = s[0]; cp.greenSlider = s[1]; cp.blueSlider = s[2];
        // Slider values 0.2, 0.4 and 0.6 are expected to come back as the red, green and blue of
        // cp.color.
        s[0].value = 0.2f; s[1].value = 0.4f; s[2].value = 0.6f;
        var ci = New<camint>(); ci.cam = Part<Camera>(); ci.cam.cullingMask = 5;
        Up(rt, sp, ch, an, us, cp, ci);
        // The slider takes its bounds from minvalue and maxvalue and starts at the minimum.
        Assert.Equal(2f, us.sl.minValue); Assert.Equal(8f, us.sl.maxValue); Assert.Equal(2f, us.sl.value);
        Assert.Equal(new Color(0.2f, 0.4f, 0.6f), cp.color);
        ci.SendMessage("Update1"); Assert.Equal(5, ci.cams);
        // Each F1 press flips Move_Stop, so two presses return it to true.
        Input.PressKey(KeyCode.F1); Host.Step(); Assert.False(an.animator.GetBool("Move_Stop"));
        Input.PressKey(KeyCode.F1); Host.Step(); Assert.True(an.animator.GetBool("Move_Stop"));
        rt.SendMessage("TudaSuda");
        // 0.9 s after TudaSuda the object is still shown; by 1.1 s it is hidden.
        Host.Run(0.9f); Assert.True(rt.gameObject.activeSelf);
        Host.Run(0.2f); Assert.False(rt.gameObject.activeSelf);
        Assert.Null(sp.pp);
        // No rock exists 1.1 s into the run; after 4 more seconds one clone exists at the
        // spawner's (3,0,0).
        Host.Run(4f);
        Assert.Equal("rock(Clone)", sp.pp.name); Near(new Vector3(3, 0, 0), sp.pp.transform.position);
        Assert.Equal("hi", ch.t.text);
        // The chat text survives the first 5.1 s and is cleared by 20.1 s.
        Host.Run(15f);
        Assert.Equal("", ch.t.text);
    }

    [Fact] // HSV round trips through Hue, in a middle and the last sector, and grey or black give h -1
    public void Hue_HsvRoundTrips()
    {
        // H 90 lies in the second 60° sector. Max is v 0.8 and min is v(1−s) 0.4, and red falls
        // halfway between them to 0.6.
        Assert.Equal(new Color(0.6f, 0.8f, 0.4f), Hue.ColorFromHSV(90, 0.5f, 0.8f));
        Assert.Equal(new Color(1f, 0f, 0.5f, 0.3f), Hue.ColorFromHSV(330, 1, 1, 0.3f));
        // With s 0 the hue is ignored and every channel is v; alpha passes through unchanged.
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.3f), Hue.ColorFromHSV(200, 0, 0.5f, 0.3f));
        Hue.ColorToHSV(new Color(0.6f, 0.8f, 0.4f), out float h, out float s, out float v);
        Assert.Equal(90f, h, 3); Assert.Equal(0.5f, s, 4); Assert.Equal(0.8f, v, 4);
        Hue.ColorToHSV(new Color(1f, 0f, 0.5f), out h, out s, out v);
        Assert.Equal(330f, h, 3); Assert.Equal(1f, s); Assert.Equal(1f, v);
        Hue.ColorToHSV(new Color(0.5f, 0.5f, 0.5f), out h, out s, out v);
        // For grey and black the hue is undefined, so h is −1 with s 0.
        Assert.Equal((-1f, 0f, 0.5f), (h, s, v));
        Hue.ColorToHSV(Color.black, out h, out s, out v);
        Assert.Equal((-1f, 0f, 0f), (h, s, v));
    }

    [Fact] // Releasing R reloads the active scene by build index; the ResetObject button reloads it by name
    public void ResetKeys()
    {
        SceneManager.LoadScene("Garage");
        var rs = New<RCC_ResetScene>(); var marker = new GameObject("marker");
        Up(rs);
        // Pressing R alone must leave the scene, and so the marker, in place.
        Input.PressKey(KeyCode.R); Host.Step();
        Assert.True(marker);
        Input.ReleaseKey(KeyCode.R); Host.Step();
        // Releasing R reloads the scene, which destroys both the marker and the reset script.
        Assert.False(marker); Assert.False(rs);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        // ForcedReset is given a GUITexture, and the ResetObject button is expected to reload the
        // scene by the name Garage.
        var fr = New<ForcedReset>(); fr.gameObject.AddComponent<GUITexture>(); marker = new GameObject("marker");
        Up(fr);
        CrossPlatformInputManager.SetButtonDown("ResetObject"); Host.Step();
        Assert.False(marker); Assert.Equal("Garage", SceneManager.GetActiveScene().name);
    }

    [Fact] // An EventSystem is made only when missing; an atlas button accepts clicks on its opaque pixels only
    public void EventSystemAndClickMask()
    {
        Up(New<EventSystemChecker>());
        var es = Object.FindObjectsOfType<EventSystem>();
        Assert.Single(es); Assert.True(es[0].GetComponent<StandaloneInputModule>().forceModuleActive);
        // A second checker must find the existing EventSystem and add none.
        Up(New<EventSystemChecker>());
        Assert.Single(Object.FindObjectsOfType<EventSystem>());
        var tex = new Texture2D(4, 1);
        // Pixel 2 is almost transparent at alpha 0.05 and the rest are opaque.
        for (int x = 0; x < 4; x++) tex.SetPixel(x, 0, new Color(1, 1, 1, x == 2 ? 0.05f : 1));
        // The sprite rect takes texture pixels 2 and 3.
        var mask = Mask(tex, new Rect(2, 0, 2, 1));
        Up(mask);
        // Screen x 125 is 25% across the 100..200 span, which is texture x 2.5, pixel 2, so the
        // click is refused. Screen x 175 maps to pixel 3 and is accepted.
        Assert.False(mask.IsRaycastLocationValid(new Vector2(125, 150), null));
        Assert.True(mask.IsRaycastLocationValid(new Vector2(175, 150), null));
        Assert.DoesNotContain(Debug.Messages, m => m.StartsWith("Error: "));
    }

    [Fact] // A texture that is not readable makes Start log errors
    public void ClickMask_UnreadableTexture_LogsError()
    {
        // A texture that is not readable cannot have its pixels checked, and the mask is expected
        // to log two errors from Start.
        var tex = new Texture2D(2, 2) { isReadable = false };
        Up(Mask(tex, new Rect(0, 0, 2, 2)));
        Assert.True(ErrorLogged("not readable"));
        Assert.True(ErrorLogged("readbale Texture2D"));
    }
}
