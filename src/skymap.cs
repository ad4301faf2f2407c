/*
 * Runs a level scene. Start reads the game mode and map indexes from PlayerPrefs, sets one of five
 * mode flags, hides every mode's object groups, and sets sky, fog and lighting from the fog and dn
 * flags. Public methods then move the UI along: the environment screen, _StartRegim showing the
 * chosen mode's objects and pre-start panel, _StartGame handing control to the player, pause and
 * resume, and _Finish showing results and saving map progress. The GamePlayerSet in player is
 * looked up by the Player tag when first needed and is shared by most methods.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class skymap : MonoBehaviour
{
    
    /// <summary>
    /// Start sets these five flags from Regim. For values 0 to 4 exactly one is true; for any other
    /// value none is, and then _StartRegim and _Finish do nothing.
    /// </summary>
    public bool _Cargo;
    
    public bool _Trophy;
    
    public bool _Free;
    
    public bool _Trial;
    
    public bool _Waypoint;
    
    [Separator("Player Spawner")]
    public GameObject Spawner;
    
    /// <summary>
    /// Filled by _Find from the object tagged Player. StartGam and _StartRegim branch on whether it
    /// is null, while the text, pause, cargo and finish methods use it directly and need it set.
    /// </summary>
    public GamePlayerSet player;
    
    [Separator("GameMode")]
    public GameObject[] Cargo;
    
    public GameObject[] Waypoint;
    
    public GameObject[] Free;
    
    [Separator("MapsTrial")]
    public GameObject[] Trial;
    
    /// <summary>
    /// Index into Trial of the map to show, read from the "MapTrial" key in Start.
    /// </summary>
    public int maptrial;
    
    /// <summary>
    /// Stored as "MapTrial" when a trial is finished, and only when it is larger than maptrial.
    /// </summary>
    public int finishmaptrial;
    
    [Separator("MapsTrophy")]
    public GameObject[] Trophy;
    
    public int maptrophy;
    
    public int finishmaptrophy;
    
    /// <summary>
    /// Read from the "Regim" key; an unset key gives 0, which selects cargo.
    /// </summary>
    [Separator("0Cargo/1Waypoint/2Free/3Trial/4Trophy")]
    public int Regim;
    
    [Separator("Everevoment")]
    public Material skyfogday;
    
    public Material skyfognight;
    
    public Material skyday;
    
    public Material skynight;
    
    public Cubemap skycubefogday;
    
    public Cubemap skycubefognight;
    
    public Cubemap skycubeday;
    
    public Cubemap skycubenight;
    
    public int i;
    
    /// <summary>
    /// Start picks one of four environments from these two flags: fog chooses the foggy sky and
    /// cubemap pair, and dn chooses day when true and night when false.
    /// </summary>
    public bool fog;
    
    public bool dn;
    
    /// <summary>
    /// Entry 0 is the foggy-day fog colour and entry 1 the foggy-night one.
    /// </summary>
    public Color[] fogcolor;
    
    public GameObject day;
    
    public GameObject night;
    
    /// <summary>
    /// Colour for the day light: entry 0 is used for foggy day and entry 1 for clear day. Night
    /// setups do not set it.
    /// </summary>
    public Color[] LightDay;
    
    [Separator("UI")]
    public GameObject ModeEverevomet;
    
    public GameObject GameUI;
    
    public GameObject Pause;
    
    public GameObject FrExit;
    
    public Text Revard;
    
    public Text Eperience;
    
    public Text Slojno;
    
    public GameObject TextGame;
    
    /// <summary>
    /// Price and EXP are copied from the player in _StartGame and shown by _Finish.
    /// </summary>
    public int Price;
    
    public int EXP;
    
    public string mainmenu;
    
    public string restart;
    
    [Separator("UIFinish")]
    public GameObject Finish;
    
    public Text Pri;
    
    public Text ExpFinish;
    
    /// <summary>
    /// _StartRegim shows entry 0 for cargo, 1 for waypoint, 2 for free, 3 for trial and 4 for
    /// trophy, so every mode works only with at least five entries.
    /// </summary>
    [Tooltip("0 Включает Погоду,1 включает Режимы, 2 включает выбор груза, 3 включает трофи, 4 включает свободный")]
    public GameObject[] StartGame;
    
    [Separator("GrazOn")]
    public GameObject[] _MUD;
    
    private void Awake()
    {
        // Unity runs Awake before any Start in the loaded scene, so this handler is already set
        // when those Start methods read ObscuredPrefs.
        ObscuredPrefs.onAlterationDetected = OnCheatDetect;
    }
    
    private void OnCheatDetect()
    {
        // Erases every PlayerPrefs key of the application, saved progress included, before
        // quitting.
        PlayerPrefs.DeleteAll();
        Application.Quit(); // escape from cheater's game
    }
    
    private void Start()
    {
        Finish.SetActive(false);
        // Missing keys read as 0, so a first run starts in cargo mode on map 0 of both trials and
        // trophies.
        Regim = PlayerPrefs.GetInt("Regim");
        maptrial = PlayerPrefs.GetInt("MapTrial");
        maptrophy = PlayerPrefs.GetInt("MapTrophy");
        if (Regim == 0)
        {
            _Cargo = true;
            _Waypoint = false;
            _Free = false;
            _Trial = false;
            _Trophy = false;
        }
        if (Regim == 1)
        {
            _Cargo = false;
            _Waypoint = true;
            _Free = false;
            _Trial = false;
            _Trophy = false;
        }
        if (Regim == 2)
        {
            _Cargo = false;
            _Waypoint = false;
            _Free = true;
            _Trial = false;
            _Trophy = false;
        }
        if (Regim == 3)
        {
            _Cargo = false;
            _Waypoint = false;
            _Free = false;
            _Trial = true;
            _Trophy = false;
        }
        if (Regim == 4)
        {
            _Cargo = false;
            _Waypoint = false;
            _Free = false;
            _Trial = false;
            _Trophy = true;
        }
        // The environment screen is shown first; the gameplay UI and start text stay hidden until
        // a mode starts.
        ModeEverevomet.SetActive(true);
        GameUI.SetActive(false);
        TextGame.SetActive(false);
        // Every mode group is hidden here until _StartRegim shows the chosen one.
        for (int a = 0; a < Cargo.Length; a++)
        {
            Cargo[a].SetActive(false);
        }
        for (int b = 0; b < Waypoint.Length; b++)
        {
            Waypoint[b].SetActive(false);
        }
        for (int c = 0; c < Free.Length; c++)
        {
            Free[c].SetActive(false);
        }
        for (int d = 0; d < Trial.Length; d++)
        {
            Trial[d].SetActive(false);
        }
        for (int e = 0; e < Trophy.Length; e++)
        {
            Trophy[e].SetActive(false);
        }
        // These four branches set the same values as FoggyDay, FoggyNight, Day and Night below.
        if (fog)
        {
            if (dn)
            {
                RenderSettings.skybox = skyfogday;
                RenderSettings.fog = true;
                RenderSettings.customReflection = skycubefogday;
                day.SetActive(true);
                night.SetActive(false);
                RenderSettings.fogColor = fogcolor[0];
                day.GetComponent<Light>().color = LightDay[0];
                RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Skybox;
            }
            else
            {
                // Настройка ночного режима
                RenderSettings.skybox = skyfognight;
                RenderSettings.fog = true; // Убедитесь, что туман включен
                RenderSettings.customReflection = skycubefognight;
                day.SetActive(false);
                night.SetActive(true);
                RenderSettings.fogColor = fogcolor[1]; // Используем второй цвет тумана
                RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Trilight;
            }
        }
        if (fog == false)
        {
            if (dn)
            {
                RenderSettings.skybox = skyday;
                RenderSettings.fog = false;
                RenderSettings.customReflection = skycubeday;
                day.SetActive(true);
                night.SetActive(false);
                day.GetComponent<Light>().color = LightDay[1];
                RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Skybox;
            }
            else
            {
                RenderSettings.skybox = skynight;
                RenderSettings.fog = false;
                RenderSettings.customReflection = skycubenight;
                day.SetActive(false);
                night.SetActive(true);
                RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Trilight;
            }
        }
        // Trial and trophy start their map straight away; the other modes wait for a call to
        // _StartRegim, which also hides the environment screen.
        if (_Trial)
        {
            _StartRegim();
        }
        if (_Trophy)
        {
            _StartRegim();
        }
    }
    
    /// <summary>
    /// Day, FoggyDay, Night and FoggyNight switch the environment at runtime. Only the foggy ones
    /// set fogColor and only the day ones set the light colour, so a night setup keeps whatever
    /// colour the day light last had.
    /// </summary>
    public void Day()
    {
        RenderSettings.skybox = skyday;
        RenderSettings.fog = false;
        RenderSettings.customReflection = skycubeday;
        day.SetActive(true);
        night.SetActive(false);
        day.GetComponent<Light>().color = LightDay[1];
        RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Skybox;
    }
    
    public void FoggyDay()
    {
        RenderSettings.skybox = skyfogday;
        RenderSettings.fog = true;
        RenderSettings.customReflection = skycubefogday;
        day.SetActive(true);
        night.SetActive(false);
        RenderSettings.fogColor = fogcolor[0];
        day.GetComponent<Light>().color = LightDay[0];
        RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Skybox;
    }
    
    public void Night()
    {
        RenderSettings.skybox = skynight;
        RenderSettings.fog = false;
        RenderSettings.customReflection = skycubenight;
        day.SetActive(false);
        night.SetActive(true);
        RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Trilight;
    }
    
    public void FoggyNight()
    {
        RenderSettings.skybox = skyfognight;
        RenderSettings.fog = true;
        RenderSettings.customReflection = skycubefognight;
        day.SetActive(false);
        night.SetActive(true);
        RenderSettings.fogColor = fogcolor[1];
        RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Trilight;
    }
    
    /// <summary>
    /// Returns to the environment screen and hides every pre-start panel; any value of i other than
    /// 0 does nothing.
    /// </summary>
    public void Back(int i)
    {
        if (i == 0)
        {
            ModeEverevomet.SetActive(true);
            GameUI.SetActive(false);
            for (int a = 0; a < StartGame.Length; a++)
            {
                StartGame[a].SetActive(false);
            }
            TextGame.SetActive(false);
        }
    }
    
    /// <summary>
    /// MainMenu, Restart and ChMode each hide all panels before loading a scene. The first two load
    /// the scene named in mainmenu or restart, while ChMode always loads "SelectLevel".
    /// </summary>
    public void MainMenu()
    {
        ModeEverevomet.SetActive(false);
        GameUI.SetActive(false);
        Finish.SetActive(false);
        Pause.SetActive(false);
        FrExit.SetActive(false);
        SceneManager.LoadScene(mainmenu);
    }
    
    public void Restart()
    {
        ModeEverevomet.SetActive(false);
        GameUI.SetActive(false);
        Finish.SetActive(false);
        Pause.SetActive(false);
        FrExit.SetActive(false);
        SceneManager.LoadScene(restart);
    }
    
    public void ChMode()
    {
        ModeEverevomet.SetActive(false);
        GameUI.SetActive(false);
        Finish.SetActive(false);
        Pause.SetActive(false);
        FrExit.SetActive(false);
        SceneManager.LoadScene("SelectLevel");
    }
    
    /// <summary>
    /// Resume and PauseBut switch player.RCC.canControl to give or take driving input, so player
    /// must already be set.
    /// </summary>
    public void Resume()
    {
        ModeEverevomet.SetActive(false);
        Finish.SetActive(false);
        Pause.SetActive(false);
        FrExit.SetActive(false);
        GameUI.SetActive(true);
        player.RCC.canControl = true;
    }
    
    public void PauseBut()
    {
        ModeEverevomet.SetActive(false);
        Finish.SetActive(false);
        FrExit.SetActive(false);
        GameUI.SetActive(false);
        player.RCC.canControl = false;
        Pause.SetActive(true);
    }
    
    /// <summary>
    /// Finds the player first when it is not assigned yet, then shows its trailer and texts.
    /// </summary>
    public void StartGam()
    {
        if (player == null)
        {
            _Find();
            // gruz[0] is shown only on this first lookup; later calls show only the trailer.
            player.Trailer.SetActive(true);
            player.gruz[0].SetActive(true);
            Revard.text = "" + player.Price;
            // The experience range runs from the current entry to double it, e.g. _EXP[player.I] =
            // 50 gives "FROM 50 TO 100".
            Eperience.text = "FROM " + player._EXP[player.I] + " TO " + player._EXP[player.I] * 2;
            Slojno.text = "" + player.Slojn;
        }
        else
        {
            player.Trailer.SetActive(true);
            Revard.text = "" + player.Price;
            Eperience.text = "FROM " + player._EXP[player.I] + " TO " + player._EXP[player.I] * 2;
            Slojno.text = "" + player.Slojn;
        }
    }
    
    /// <summary>
    /// Refreshes the same three texts as StartGam without touching the trailer or cargo.
    /// </summary>
    public void OnsCargo()
    {
        Revard.text = "" + player.Price;
        Eperience.text = "FROM " + player._EXP[player.I] + " TO " + player._EXP[player.I] * 2;
        Slojno.text = "" + player.Slojn;
    }
    
    /// <summary>
    /// Uses the first experience entry with a factor of three, e.g. 40 gives "FROM 40 TO 120", and
    /// fixes the difficulty text to "EASY".
    /// </summary>
    public void Ons()
    {
        Revard.text = "" + player.Price;
        Eperience.text = "FROM " + player._EXP[0] + " TO " + player._EXP[0] * 3;
        Slojno.text = "EASY";
    }
    
    /// <summary>
    /// Free mode shows no reward, experience or difficulty.
    /// </summary>
    public void OnsFree()
    {
        Revard.text = "";
        Eperience.text = "";
        Slojno.text = "";
    }
    
    /// <summary>
    /// The difficulty text shows the map number counted from 1, so maptrial 0 displays "1".
    /// </summary>
    public void ONsTrial()
    {
        Revard.text = "" + player.Price;
        Eperience.text = "FROM " + player.ExpTrial[player.itrial] + " TO " + player.ExpTrial[player.itrial] * 3;
        Slojno.text = "" + (maptrial + 1);
    }
    
    /// <summary>
    /// Same layout as ONsTrial, using ExpTrophy, itrophy and maptrophy.
    /// </summary>
    public void ONsTrophy()
    {
        Revard.text = "" + player.Price;
        Eperience.text = "FROM " + player.ExpTrophy[player.itrophy] + " TO " + player.ExpTrophy[player.itrophy] * 3;
        Slojno.text = "" + (maptrophy + 1);
    }
    
    /// <summary>
    /// Shows the objects and pre-start panel of the active mode. The mode checks are separate ifs
    /// and rely on only one flag being set. With no player yet, it only prepares the scene and
    /// turns on Spawner. With a player, it also calls player.StartGam, and in cargo mode it sets
    /// the cargo and trailer first.
    /// </summary>
    public void _StartRegim()
    {
        if (_Cargo)
        {
            if (player == null)
            {
                // Every group is set explicitly, so calling this after another mode leaves only
                // the current mode's objects active.
                for (int a = 0; a < Cargo.Length; a++)
                {
                    Cargo[a].SetActive(true);
                }
                for (int b = 0; b < Waypoint.Length; b++)
                {
                    Waypoint[b].SetActive(false);
                }
                for (int c = 0; c < Free.Length; c++)
                {
                    Free[c].SetActive(false);
                }
                for (int d = 0; d < Trial.Length; d++)
                {
                    Trial[d].SetActive(false);
                }
                for (int e = 0; e < Trophy.Length; e++)
                {
                    Trophy[e].SetActive(false);
                }
                ModeEverevomet.SetActive(false);
                GameUI.SetActive(false);
                for (int f = 0; f < StartGame.Length; f++)
                {
                    StartGame[f].SetActive(false);
                }
                // All pre-start panels are hidden first, so only this mode's panel ends up
                // visible.
                StartGame[0].SetActive(true);
                TextGame.SetActive(true);
                Spawner.SetActive(true);
            }
            else
            {
                for (int a = 0; a < Cargo.Length; a++)
                {
                    Cargo[a].SetActive(true);
                }
                for (int b = 0; b < Waypoint.Length; b++)
                {
                    Waypoint[b].SetActive(false);
                }
                for (int c = 0; c < Free.Length; c++)
                {
                    Free[c].SetActive(false);
                }
                for (int d = 0; d < Trial.Length; d++)
                {
                    Trial[d].SetActive(false);
                }
                for (int e = 0; e < Trophy.Length; e++)
                {
                    Trophy[e].SetActive(false);
                }
                ModeEverevomet.SetActive(false);
                GameUI.SetActive(false);
                for (int f = 0; f < StartGame.Length; f++)
                {
                    StartGame[f].SetActive(false);
                }
                StartGame[0].SetActive(true);
                for (int f = 0; f < player.gruz.Length; f++)
                {
                    player.gruz[f].SetActive(false);
                }
                player.gruz[player.I].SetActive(true);
                player.Trailer.SetActive(true);
                player.StartGam();
                TextGame.SetActive(true);
                Spawner.SetActive(true);
            }
        }
        if (_Waypoint)
        {
            if (player == null)
            {
                for (int a = 0; a < Cargo.Length; a++)
                {
                    Cargo[a].SetActive(false);
                }
                for (int b = 0; b < Waypoint.Length; b++)
                {
                    Waypoint[b].SetActive(true);
                }
                for (int c = 0; c < Free.Length; c++)
                {
                    Free[c].SetActive(false);
                }
                for (int d = 0; d < Trial.Length; d++)
                {
                    Trial[d].SetActive(false);
                }
                for (int e = 0; e < Trophy.Length; e++)
                {
                    Trophy[e].SetActive(false);
                }
                ModeEverevomet.SetActive(false);
                GameUI.SetActive(false);
                for (int f = 0; f < StartGame.Length; f++)
                {
                    StartGame[f].SetActive(false);
                }
                StartGame[1].SetActive(true);
                TextGame.SetActive(true);
                Spawner.SetActive(true);
            }
            else
            {
                for (int a = 0; a < Cargo.Length; a++)
                {
                    Cargo[a].SetActive(false);
                }
                for (int b = 0; b < Waypoint.Length; b++)
                {
                    Waypoint[b].SetActive(true);
                }
                for (int c = 0; c < Free.Length; c++)
                {
                    Free[c].SetActive(false);
                }
                for (int d = 0; d < Trial.Length; d++)
                {
                    Trial[d].SetActive(false);
                }
                for (int e = 0; e < Trophy.Length; e++)
                {
                    Trophy[e].SetActive(false);
                }
                ModeEverevomet.SetActive(false);
                GameUI.SetActive(false);
                for (int f = 0; f < StartGame.Length; f++)
                {
                    StartGame[f].SetActive(false);
                }
                StartGame[1].SetActive(true);
                player.StartGam();
                TextGame.SetActive(true);
                Spawner.SetActive(true);
            }
        }
        // Free mode has no branch on player and keeps the start text hidden.
        if (_Free)
        {
            for (int a = 0; a < Cargo.Length; a++)
            {
                Cargo[a].SetActive(false);
            }
            for (int b = 0; b < Waypoint.Length; b++)
            {
                Waypoint[b].SetActive(false);
            }
            for (int c = 0; c < Free.Length; c++)
            {
                Free[c].SetActive(true);
            }
            for (int d = 0; d < Trial.Length; d++)
            {
                Trial[d].SetActive(false);
            }
            for (int e = 0; e < Trophy.Length; e++)
            {
                Trophy[e].SetActive(false);
            }
            ModeEverevomet.SetActive(false);
            GameUI.SetActive(false);
            for (int f = 0; f < StartGame.Length; f++)
            {
                StartGame[f].SetActive(false);
            }
            StartGame[2].SetActive(true);
            TextGame.SetActive(false);
            Spawner.SetActive(true);
        }
        if (_Trial)
        {
            if (player == null)
            {
                for (int a = 0; a < Cargo.Length; a++)
                {
                    Cargo[a].SetActive(false);
                }
                for (int b = 0; b < Waypoint.Length; b++)
                {
                    Waypoint[b].SetActive(false);
                }
                for (int c = 0; c < Free.Length; c++)
                {
                    Free[c].SetActive(false);
                }
                for (int d = 0; d < Trial.Length; d++)
                {
                    Trial[d].SetActive(false);
                }
                // After every trial map is hidden, only the selected one is turned back on;
                // maptrial must be below Trial.Length.
                Trial[maptrial].SetActive(true);
                for (int e = 0; e < Trophy.Length; e++)
                {
                    Trophy[e].SetActive(false);
                }
                ModeEverevomet.SetActive(false);
                GameUI.SetActive(false);
                for (int f = 0; f < StartGame.Length; f++)
                {
                    StartGame[f].SetActive(false);
                }
                StartGame[3].SetActive(true);
                TextGame.SetActive(true);
                Spawner.SetActive(true);
            }
            else
            {
                for (int a = 0; a < Cargo.Length; a++)
                {
                    Cargo[a].SetActive(false);
                }
                for (int b = 0; b < Waypoint.Length; b++)
                {
                    Waypoint[b].SetActive(false);
                }
                for (int c = 0; c < Free.Length; c++)
                {
                    Free[c].SetActive(false);
                }
                for (int d = 0; d < Trial.Length; d++)
                {
                    Trial[d].SetActive(false);
                }
                Trial[maptrial].SetActive(true);
                for (int e = 0; e < Trophy.Length; e++)
                {
                    Trophy[e].SetActive(false);
                }
                ModeEverevomet.SetActive(false);
                GameUI.SetActive(false);
                for (int f = 0; f < StartGame.Length; f++)
                {
                    StartGame[f].SetActive(false);
                }
                StartGame[3].SetActive(true);
                player.StartGam();
                TextGame.SetActive(true);
                Spawner.SetActive(true);
            }
        }
        if (_Trophy)
        {
            if (player == null)
            {
                for (int a = 0; a < Cargo.Length; a++)
                {
                    Cargo[a].SetActive(false);
                }
                for (int b = 0; b < Waypoint.Length; b++)
                {
                    Waypoint[b].SetActive(false);
                }
                for (int c = 0; c < Free.Length; c++)
                {
                    Free[c].SetActive(false);
                }
                for (int d = 0; d < Trial.Length; d++)
                {
                    Trial[d].SetActive(false);
                }
                for (int e = 0; e < Trophy.Length; e++)
                {
                    Trophy[e].SetActive(false);
                }
                // As with trials, only the map at maptrophy is shown, so maptrophy must be below
                // Trophy.Length.
                Trophy[maptrophy].SetActive(true);
                ModeEverevomet.SetActive(false);
                GameUI.SetActive(false);
                for (int f = 0; f < StartGame.Length; f++)
                {
                    StartGame[f].SetActive(false);
                }
                StartGame[4].SetActive(true);
                TextGame.SetActive(true);
                Spawner.SetActive(true);
            }
            else
            {
                for (int a = 0; a < Cargo.Length; a++)
                {
                    Cargo[a].SetActive(false);
                }
                for (int b = 0; b < Waypoint.Length; b++)
                {
                    Waypoint[b].SetActive(false);
                }
                for (int c = 0; c < Free.Length; c++)
                {
                    Free[c].SetActive(false);
                }
                for (int d = 0; d < Trial.Length; d++)
                {
                    Trial[d].SetActive(false);
                }
                for (int e = 0; e < Trophy.Length; e++)
                {
                    Trophy[e].SetActive(false);
                }
                Trophy[maptrophy].SetActive(true);
                ModeEverevomet.SetActive(false);
                GameUI.SetActive(false);
                for (int f = 0; f < StartGame.Length; f++)
                {
                    StartGame[f].SetActive(false);
                }
                StartGame[4].SetActive(true);
                player.StartGam();
                TextGame.SetActive(true);
                Spawner.SetActive(true);
            }
        }
    }
    
    /// <summary>
    /// Cargoup and Cargodown forward to the player and require it to be set.
    /// </summary>
    public void Cargoup()
    {
        player.Up();
    }
    
    public void Cargodown()
    {
        player.Down();
    }
    
    /// <summary>
    /// Begins driving: hides the panels, turns on the _MUD objects, gives control and turns off
    /// isKinematic so physics moves the car's rigidbody again. Price and EXP are copied here, so
    /// the finish screen shows the values from this moment.
    /// </summary>
    public void _StartGame()
    {
        ModeEverevomet.SetActive(false);
        GameUI.SetActive(true);
        for (int a = 0; a < StartGame.Length; a++)
        {
            StartGame[a].SetActive(false);
        }
        for (int a = 0; a < _MUD.Length; a++)
        {
            _MUD[a].SetActive(true);
        }
        player.RCC.canControl = true;
        player.RB.isKinematic = false;
        TextGame.SetActive(false);
        Price = player.Price;
        EXP = player.Exp;
    }
    
    /// <summary>
    /// Every mode hides the cargo and trailer and takes control away. Free mode shows FrExit
    /// instead of the Finish panel.
    /// </summary>
    public void _Finish()
    { 
        if (_Cargo)
        {
            ModeEverevomet.SetActive(false);
            GameUI.SetActive(false);
            for (int a = 0; a < StartGame.Length; a++)
            {
                StartGame[a].SetActive(false);
            }
            for (int a = 0; a < player.gruz.Length; a++)
            {
                player.gruz[a].SetActive(false);
            }
            player.Trailer.SetActive(false);
            TextGame.SetActive(false);
            player.RCC.canControl = false;
            FrExit.SetActive(false);
            Finish.SetActive(true);
            Pri.text = "" + Price;
            ExpFinish.text = "" + EXP;
        }
        if (_Waypoint)
        {
            ModeEverevomet.SetActive(false);
            GameUI.SetActive(false);
            for (int a = 0; a < StartGame.Length; a++)
            {
                StartGame[a].SetActive(false);
            }
            for (int a = 0; a < player.gruz.Length; a++)
            {
                player.gruz[a].SetActive(false);
            }
            player.Trailer.SetActive(false);
            TextGame.SetActive(false);
            player.RCC.canControl = false;
            FrExit.SetActive(false);
            Finish.SetActive(true);
            Pri.text = "" + Price;
            ExpFinish.text = "" + EXP;
        }
        if (_Free)
        {
            ModeEverevomet.SetActive(false);
            GameUI.SetActive(false);
            for (int a = 0; a < StartGame.Length; a++)
            {
                StartGame[a].SetActive(false);
            }
            for (int a = 0; a < player.gruz.Length; a++)
            {
                player.gruz[a].SetActive(false);
            }
            player.Trailer.SetActive(false);
            TextGame.SetActive(false);
            player.RCC.canControl = false;
            FrExit.SetActive(true);
            Finish.SetActive(false);
            Pri.text = "" + Price;
            ExpFinish.text = "" + EXP;
        }
        if (_Trial)
        {
            ModeEverevomet.SetActive(false);
            GameUI.SetActive(false);
            for (int a = 0; a < StartGame.Length; a++)
            {
                StartGame[a].SetActive(false);
            }
            for (int a = 0; a < player.gruz.Length; a++)
            {
                player.gruz[a].SetActive(false);
            }
            player.Trailer.SetActive(false);
            TextGame.SetActive(false);
            player.RCC.canControl = false;
            // Progress only moves forward: with maptrial 2 and finishmaptrial 3, "MapTrial"
            // becomes 3, while with finishmaptrial 1 nothing is written.
            if (finishmaptrial > maptrial)
            {
                PlayerPrefs.SetInt("MapTrial", finishmaptrial);
            }
            FrExit.SetActive(false);
            Finish.SetActive(true);
            Pri.text = "" + Price;
            ExpFinish.text = "" + EXP;
        }
        if (_Trophy)
        {
            ModeEverevomet.SetActive(false);
            GameUI.SetActive(false);
            for (int a = 0; a < StartGame.Length; a++)
            {
                StartGame[a].SetActive(false);
            }
            for (int a = 0; a < player.gruz.Length; a++)
            {
                player.gruz[a].SetActive(false);
            }
            player.Trailer.SetActive(false);
            TextGame.SetActive(false);
            player.RCC.canControl = false;
            FrExit.SetActive(false);
            Finish.SetActive(true);
            // Same forward-only rule for trophies, stored under "MapTrophy".
            if (finishmaptrophy > maptrophy)
            {
                PlayerPrefs.SetInt("MapTrophy", finishmaptrophy);
            }
            Pri.text = "" + Price;
            ExpFinish.text = "" + EXP;
        }
    }
    
    /// <summary>
    /// Needs an active object tagged Player that carries GamePlayerSet; FindWithTag returns null
    /// when none exists, and the next line then fails.
    /// </summary>
    public void _Find()
    {
        GameObject playerObject = GameObject.FindWithTag("Player");
        player = playerObject.GetComponent<GamePlayerSet>();
    }
}
