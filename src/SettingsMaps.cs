/*
 * Saves the game's menu settings in PlayerPrefs and applies them to the scene. Awake gives a
 * default to each missing key (Quality 1, CarInput 0, DirtCars 1, WaterMode 1, Sensor 2.0) and
 * then calls _Start. _Start colours the option matching each stored value with ColorText[1] and
 * the others with ColorText[0], sets the Unity quality level, then calls Set. Outside the main
 * menu, Set picks camera far planes, terrain detail, the depth texture mode and which water
 * objects are active. Each public setter saves one value and reruns _Start, so a change shows at
 * once.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsMaps : MonoBehaviour
{
    public bool MainMenu;
    [Separator("vegetation detail - 0 standart / 1 pro")]
    public Material[] Mat;
    [Separator("0 standart / 1 pro")]
    public Text[] GraphicsText;
    public Text[] DirtText;
    public Text[] WaterText;
    /// <summary>
    /// Three images indexed by the CarInput value 0, 1 and 2; the entry for the stored value gets
    /// ColorText[1].
    /// </summary>
    public Image[] InputImage;
    /// <summary>
    /// Index 1 marks the selected option and index 0 every other one, so both entries must be set.
    /// </summary>
    public Color[] ColorText;
    [Separator("0 standart / 2 Good / 1 pro")]
    public GameObject[] WaterLow;
    public GameObject[] WaterGood;
    public GameObject[] WaterPro;
    public bool IsWater;
    [Separator("Camera On/Off Depth")]
    public Camera CameraGlavnaya;
    /// <summary>
    /// Its depthTextureMode follows WaterMode, and it is enabled whenever Set runs outside the main
    /// menu.
    /// </summary>
    public Camera CamDepth;

    [Separator("Terrain")]
    public Terrain _Terrain;
    /// <summary>
    /// Terrain distances and density are changed only when this is true, so _Terrain may stay empty
    /// otherwise.
    /// </summary>
    public bool IsTerrain;

    [Separator("Edit")]
    public bool IsEditor;
    /// <summary>
    /// The value is saved as given; _Start only recolours for 0, 1 or 2, so any other value leaves
    /// the previous highlight in place.
    /// </summary>
    public void SelectInput(int Input)
    {
        PlayerPrefs.SetInt("CarInput", Input);
        _Start();
    }

    public void Select(int Graphics)
    {
        PlayerPrefs.SetInt("Quality", Graphics);
        _Start();
    }

    public void DirtCar(int DirtCars)
    {
        PlayerPrefs.SetInt("DirtCars", DirtCars);
        _Start();
    }

    public void WaterModes(int WaterMode)
    {
        PlayerPrefs.SetInt("WaterMode", WaterMode);
        _Start();
    }

    void Awake()
    {
        /* Quality */
        if (PlayerPrefs.HasKey("Quality"))
        {
            // An existing value is kept as saved; only a missing key is given the default, here
            // quality 1.
            PlayerPrefs.GetInt("Quality");
        }
        else
        {
            PlayerPrefs.SetInt("Quality", 1);
        }

        /* Input Control */
        if (PlayerPrefs.HasKey("CarInput"))
        {
            PlayerPrefs.GetInt("CarInput");
        }
        else
        {
            PlayerPrefs.SetInt("CarInput", 0);
        }

        /* DirtCars */
        if (PlayerPrefs.HasKey("DirtCars"))
        {
            PlayerPrefs.GetInt("DirtCars");
        }
        else
        {
            PlayerPrefs.SetInt("DirtCars", 1);
        }

        /* WaterMode */
        if (PlayerPrefs.HasKey("WaterMode"))
        {
            PlayerPrefs.GetInt("WaterMode");
        }
        else
        {
            PlayerPrefs.SetInt("WaterMode", 1);
        }

        if (PlayerPrefs.HasKey("Sensor"))
        {
            PlayerPrefs.GetFloat("Sensor");
        }
        else
        {
            // Sensor is only given its default here; nothing in this class reads it.
            PlayerPrefs.SetFloat("Sensor", 2);
        }

       
        // Runs after the defaults so every GetInt in _Start finds a stored key rather than falling
        // back to 0.
        _Start();

    }

    private void _Start()
    {
        // Example: CarInput 1 gives InputImage[1] the ColorText[1] colour and InputImage[0] and
        // [2] ColorText[0].
        if (PlayerPrefs.GetInt("CarInput") == 2)
        {
            InputImage[0].color = ColorText[0];
            InputImage[1].color = ColorText[0];
            InputImage[2].color = ColorText[1];

        }

        if (PlayerPrefs.GetInt("CarInput") == 1)
        {
            InputImage[0].color = ColorText[0];
            InputImage[1].color = ColorText[1];
            InputImage[2].color = ColorText[0];

        }
        if (PlayerPrefs.GetInt("CarInput") == 0)
        {
            InputImage[0].color = ColorText[1];
            InputImage[1].color = ColorText[0];
            InputImage[2].color = ColorText[0];
        }

        // Quality
        if (PlayerPrefs.GetInt("Quality") == 2)
        {
            QualitySettings.SetQualityLevel(2);
            GraphicsText[0].color = ColorText[0];
            GraphicsText[1].color = ColorText[0];
            GraphicsText[2].color = ColorText[1];
        }

        if (PlayerPrefs.GetInt("Quality") == 1)
        {
            QualitySettings.SetQualityLevel(1);
            GraphicsText[0].color = ColorText[0];
            GraphicsText[1].color = ColorText[1];
            GraphicsText[2].color = ColorText[0];
        }

        if (PlayerPrefs.GetInt("Quality") == 0)
        {
            QualitySettings.SetQualityLevel(0);
            GraphicsText[0].color = ColorText[1];
            GraphicsText[1].color = ColorText[0];
            GraphicsText[2].color = ColorText[0];
        }

        // DirtCars
        if (PlayerPrefs.GetInt("DirtCars") == 1)
        {
            DirtText[0].color = ColorText[0];
            DirtText[1].color = ColorText[1];
        }
        if (PlayerPrefs.GetInt("DirtCars") == 0)
        {
            DirtText[0].color = ColorText[1];
            DirtText[1].color = ColorText[0];
        }

        // WaterMode
        if (PlayerPrefs.GetInt("WaterMode") == 2)
        {
            WaterText[0].color = ColorText[0];
            WaterText[2].color = ColorText[1];
            WaterText[1].color = ColorText[0];
        }

        if (PlayerPrefs.GetInt("WaterMode") == 1)
        {
                WaterText[0].color = ColorText[0];
                WaterText[1].color = ColorText[1];
                WaterText[2].color = ColorText[0];
        }

        if (PlayerPrefs.GetInt("WaterMode") == 0)
        {
                WaterText[0].color = ColorText[1];
                WaterText[1].color = ColorText[0];
                WaterText[2].color = ColorText[0];
        }

        // Outside the main menu the depth camera is disabled here and Set, called in every case,
        // turns it on again right away; in the main menu neither touches it.
        if (MainMenu)
        {

        }
        else
            CamDepth.enabled = false;

            Set();

    }


    /// <summary>
    /// Does nothing in the main menu; elsewhere it relies on CameraGlavnaya and CamDepth being
    /// assigned.
    /// </summary>
    void Set()
    {
        if (MainMenu)
        {

        }
        else
        {
            CamDepth.enabled = true;

            // Quality
            if (PlayerPrefs.GetInt("Quality") == 2)
            {
                // Both cameras share the far plane: 80 for quality 2, 60 for 1, 40 for 0.
                CameraGlavnaya.far = 80;
                CamDepth.far = 80;
                // Terrain
                if (IsTerrain)
                {
                    // Quality 2 draws detail at 0.45 density out to 45 units with a 200-unit
                    // basemap distance; lower levels reduce these.
                    _Terrain.basemapDistance = 200;
                    _Terrain.detailObjectDensity = 0.45f;
                    _Terrain.detailObjectDistance = 45;
                }

            }

            if (PlayerPrefs.GetInt("Quality") == 1)
            {
                CameraGlavnaya.far = 60;
                CamDepth.far = 60;
                // Terrain
                if (IsTerrain)
                {
                    _Terrain.basemapDistance = 100;
                    _Terrain.detailObjectDensity = 0.35f;
                    _Terrain.detailObjectDistance = 40;
                }

            }

            if (PlayerPrefs.GetInt("Quality") == 0)
            {
                CameraGlavnaya.far = 40;
                CamDepth.far = 40;
                // Terrain
                if (IsTerrain)
                {
                    _Terrain.basemapDistance = 100;
                    _Terrain.detailObjectDensity = 0.25f;
                    _Terrain.detailObjectDistance = 30;
                }

            }

            // Water
            if (PlayerPrefs.GetInt("WaterMode") == 2)
            {
                // Only WaterMode 2 asks the depth camera for a depth texture; modes 0 and 1 set it
                // to None.
                CamDepth.depthTextureMode = DepthTextureMode.Depth;
                if (IsWater)
                {
                    // Each water branch deactivates the other two sets and activates its own, so
                    // only one set stays active.
                    for (int d = 0; d < WaterLow.Length; d++)
                    {
                        WaterLow[d].SetActive(false);
                    }
                    for (int d = 0; d < WaterGood.Length; d++)
                    {
                        WaterGood[d].SetActive(false);
                    }
                    for (int d = 0; d < WaterPro.Length; d++)
                    {
                        WaterPro[d].SetActive(true);
                    }
                }

            }

            if (PlayerPrefs.GetInt("WaterMode") == 1)
            {
                CamDepth.depthTextureMode = DepthTextureMode.None;
                if (IsWater)
                {
                    for (int d = 0; d < WaterLow.Length; d++)
                    {
                        WaterLow[d].SetActive(false);
                    }
                    for (int d = 0; d < WaterGood.Length; d++)
                    {
                        WaterGood[d].SetActive(true);
                    }
                    for (int d = 0; d < WaterPro.Length; d++)
                    {
                        WaterPro[d].SetActive(false);
                    }
                }

            }

            if (PlayerPrefs.GetInt("WaterMode") == 0)
            {
                CamDepth.depthTextureMode = DepthTextureMode.None;

                if (IsWater)
                {
                    for (int d = 0; d < WaterLow.Length; d++)
                    {
                        WaterLow[d].SetActive(true);
                    }
                    for (int d = 0; d < WaterGood.Length; d++)
                    {
                        WaterGood[d].SetActive(false);
                    }
                    for (int d = 0; d < WaterPro.Length; d++)
                    {
                        WaterPro[d].SetActive(false);
                    }
                }

            }
        }
    }
}
