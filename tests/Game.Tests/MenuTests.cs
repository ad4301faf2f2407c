/*
 * Covers the settings and map menus. SettingsMaps writes default prefs and highlights the chosen
 * entries. The level-side scripts read those prefs to set quality, water material, camera distance
 * and depth texture. The map selectors save MapSel and GameSel for the loading and level scenes.
 * Text colours show the selection: ColorText[1] marks the chosen entry and ColorText[0] the rest.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>
    /// Three graphics, three water and three input entries plus two dirt entries, so a stored index
    /// outside 0..2 matches none of them. IsWater and IsTerrain make the water objects and terrain
    /// part of each level change.
    /// </summary>
    static SettingsMaps Settings()
    {
        var go = Obj("settings");
        var s = go.AddComponent<SettingsMaps>();
        s.GraphicsText = Parts<Text>(3);
        s.DirtText = Parts<Text>(2);
        s.WaterText = Parts<Text>(3);
        s.InputImage = Parts<Image>(3);
        s.ColorText = new[] { Color.black, Color.green };
        s.WaterLow = Objects(1);
        s.WaterGood = Objects(1);
        s.WaterPro = Objects(1);
        s.IsWater = true;
        s.CameraGlavnaya = Part<Camera>();
        s.CamDepth = Part<Camera>();
        s._Terrain = Part<Terrain>();
        s.IsTerrain = true;
        Load(go);
        return s;
    }

    /// <summary>
    /// Collects each graphic's colour so highlight patterns compare as arrays.
    /// </summary>
    static Color[] Colors(Graphic[] texts)
    {
        return texts.Select(t => t.color).ToArray();
    }

    [Fact] // Settings defaults and choices applied in a level; graphics, water, depth and terrain scripts
    public void SettingsApplied()
    {
        var opt = Obj("options");
        opt.AddComponent<optionsstart>();
        var gfx = Obj("graphics");
        var g = gfx.AddComponent<SettingsGraphics>();
        g._GraphicsSlider = Part<Slider>(); g._CameraSlider = Part<Slider>(); g._TirrainSlider = Part<Slider>();
        g._GrassSlider = Part<Slider>(); g._WaterSlider = Part<Slider>(); g._MudSlider = Part<Slider>();
        g._CameraSlider.maxValue = 2;
        g.Camera = 2;
        g.Distance = new[] { 100f, 300f, 500f };
        g._Camera = Part<Camera>();
        var water = Obj("water");
        water.AddComponent<MeshRenderer>();
        var w = water.AddComponent<selwaters>();
        w.mat = new[] { new Material(), new Material() };
        var depth = Obj("depth");
        var d = depth.AddComponent<EnableCameraDepthInForward>();
        d.Cam = Part<Camera>();
        d.ons = true;
        var s = Settings();
        // Defaults written on first load are Quality 1, CarInput 0, DirtCars 1, WaterMode 1 and
        // Sensor 2. Level 1 sets the depth camera's far plane to 60 and terrain detail density to
        // 0.35.
        Assert.Equal(new[] { 1, 0, 1, 1 }, new[] { "Quality", "CarInput", "DirtCars", "WaterMode" }.Select(k => PlayerPrefs.GetInt(k)));
        Assert.Equal(2f, PlayerPrefs.GetFloat("Sensor"));
        Assert.Equal(new[] { Color.black, Color.green, Color.black }, Colors(s.GraphicsText));
        Assert.Equal(60f, s.CamDepth.far);
        Assert.Equal(0.35f, s._Terrain.detailObjectDensity);
        Assert.True(s.WaterGood[0].activeSelf && !s.WaterLow[0].activeSelf && !s.WaterPro[0].activeSelf);
        // The level scripts load after SettingsMaps and read its prefs: quality 1 and water
        // material 1. Camera 2 puts the slider at 2, which gives Distance[2] = 500 as the far
        // plane.
        Load(opt, gfx, water, depth);
        Host.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("quality"));
        Assert.Equal(1, PlayerPrefs.GetInt("pixelID"));
        Assert.Same(w.mat[1], water.GetComponent<MeshRenderer>().material);
        Assert.Equal(2f, g._CameraSlider.value);
        Assert.Equal(500f, g._Camera.far);
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.Equal(DepthTextureMode.Depth, d.Cam.depthTextureMode);
        Assert.True(d.Cam.enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("SetWater"));
        // Choosing level 2 sets quality level 2, main camera far plane 80, terrain base map
        // distance 200 and depth texture mode on the depth camera.
        s.SendMessage("Select", 2);
        s.SendMessage("WaterModes", 2);
        s.SendMessage("SelectInput", 2);
        s.SendMessage("DirtCar", 0);
        Assert.Equal(new[] { Color.black, Color.black, Color.green }, Colors(s.GraphicsText));
        Assert.Equal(new[] { Color.black, Color.black, Color.green }, Colors(s.WaterText));
        Assert.Equal(new[] { Color.black, Color.black, Color.green }, Colors(s.InputImage));
        Assert.Equal(new[] { Color.green, Color.black }, Colors(s.DirtText));
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.Equal(80f, s.CameraGlavnaya.far);
        Assert.Equal(200f, s._Terrain.basemapDistance);
        Assert.Equal(DepthTextureMode.Depth, s.CamDepth.depthTextureMode);
        Assert.True(s.WaterPro[0].activeSelf && !s.WaterGood[0].activeSelf);
        var t = Part<TerrainNastrBut>();
        t.Ter = Part<Terrain>();
        t.Mat = new Material();
        // TerMat 1 switches the terrain to the custom material Mat, and TerMat 0 switches it back
        // to legacy diffuse. TerGrassDraw 1 turns tree and foliage drawing off.
        t.SendMessage("TerMat", 1);
        t.SendMessage("TerGrassDraw", 1);
        Assert.Equal(Terrain.MaterialType.Custom, t.Ter.materialType);
        Assert.Same(t.Mat, t.Ter.materialTemplate);
        Assert.False(t.Ter.drawTreesAndFoliage);
        t.SendMessage("TerMat", 0);
        Assert.Equal(Terrain.MaterialType.BuiltInLegacyDiffuse, t.Ter.materialType);
    }

    [Fact] // A stored Quality or WaterMode outside 0..2 leaves colours, cameras and water as they were
    public void SettingsOutsideRange()
    {
        // Quality 5 and WaterMode 3 have no entry. Nothing is highlighted, the main camera keeps
        // its default far plane of 1000, all water variants stay on and the quality level is
        // unchanged.
        PlayerPrefs.SetInt("Quality", 5);
        PlayerPrefs.SetInt("WaterMode", 3);
        int level = QualitySettings.GetQualityLevel();
        var s = Settings();
        Assert.All(Colors(s.GraphicsText).Concat(Colors(s.WaterText)), c => Assert.Equal(Color.white, c));
        Assert.Equal(1000f, s.CameraGlavnaya.far);
        Assert.True(s.WaterLow[0].activeSelf && s.WaterGood[0].activeSelf && s.WaterPro[0].activeSelf);
        Assert.Equal(level, QualitySettings.GetQualityLevel());
        // Select 0 applies level 0, with depth far plane 40. The following Select 3 matches no
        // level and leaves level 0 in place.
        s.SendMessage("Select", 0);
        s.SendMessage("Select", 3);
        Assert.Equal(new[] { Color.green, Color.black, Color.black }, Colors(s.GraphicsText));
        Assert.Equal(40f, s.CamDepth.far);
        Assert.Equal(0, QualitySettings.GetQualityLevel());
    }

    /// <summary>
    /// Named objects that loaddedmaps switches on or off.
    /// </summary>
    static GameObject[] Hidden(int count)
    {
        return Enumerable.Range(0, count).Select(i => Obj("map" + i)).ToArray();
    }

    [Fact] // Mode button, map choice with preview, loading screen, chosen map shown
    public void MapAndModeChoice()
    {
        var levels = Part<sellevels>();
        levels.Trophy = "Trophy";
        // troph loads the scene named in Trophy.
        levels.SendMessage("troph");
        Assert.Equal("Trophy", SceneManager.GetActiveScene().name);
        var go = Obj("maps");
        var m = go.AddComponent<selectmaps>();
        m.imagemap = Part<Image>();
        m.imgmap = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
        m.maps = "Loading";
        // rejim 1 is what ends up saved as GameSel when the map is opened.
        m.rejim = 1;
        Load(go);
        // The preview sprite is only set after a short delay, so the host runs 0.2 s before the
        // check.
        Host.Run(0.2f);
        Assert.Same(m.imgmap[0], m.imagemap.sprite);
        m.downMapSingle();
        Assert.Equal(2, m.map);
        m.upMapSingle();
        m.upMapSingle();
        Host.Run(0.2f);
        Assert.Same(m.imgmap[1], m.imagemap.sprite);
        // downMapTrophy saves MapSel 3 and GameSel 1, then loads the scene named in maps.
        m.downMapTrophy();
        Assert.Equal(3, PlayerPrefs.GetInt("MapSel"));
        Assert.Equal(1, PlayerPrefs.GetInt("GameSel"));
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        var loading = Obj("loading");
        var ml = loading.AddComponent<maploaded>();
        // maploaded waits timer seconds, so the scene is still Loading at 0.9 s and is Level by
        // 1.1 s.
        ml.timer = 1;
        ml.map = "Level";
        Load(loading);
        Host.Run(0.9f);
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        Host.Run(0.2f);
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
        var level = Obj("level");
        var lm = level.AddComponent<loaddedmaps>();
        lm.mapgruz = Hidden(4);
        lm.maptrophy = Hidden(4);
        Load(level);
        Host.Step();
        // With MapSel 3 and GameSel 1, only maptrophy[3] is shown and every cargo map stays
        // hidden.
        Assert.Equal(new[] { false, false, false, true }, lm.maptrophy.Select(o => o.activeSelf));
        Assert.DoesNotContain(lm.mapgruz, o => o.activeSelf);
    }
}
