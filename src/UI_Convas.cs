/*
 * Drives the in-game HUD for whichever car last registered its components in Rcc, LO and LN. Each
 * toggle button steps a private counter between 0 and 1, calls the matching controller method and
 * recolors its icon. Kit buttons spend Canistr or RepairKit counts stored in ObscuredPrefs.
 * LateUpdate swaps the loading panel for the game panel after three seconds. Once Rcc is set, it
 * also updates the damage and fuel readouts, the Gidroudar countdown and the refill buttons on
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;
using CodeStage.AntiCheat.Examples;

public class UI_Convas : MonoBehaviour {

    // Для управления
    [Separator("Controller")]
    [HideInInspector]
    public RCC_CarControllerV3 Rcc;

    public Text Damege;

    public Text Fuels;

    public GameObject PlusFuel;

    public GameObject PlusRemont;

    /// <summary>
    /// LoadCon stays visible and GameCon hidden until the three-second timer in LateUpdate runs
    /// out.
    /// </summary>
    public GameObject LoadCon;
    public GameObject GameCon;


    public Image[] Privod;

    public Image redyctedh;

    public Image Wheelh_l;

    /// <summary>
    /// Like MapMode, LightMode, Wheelow_High and redycted, this starts at 0 and only ever holds 0
    /// or 1, so the first press of its button always moves it to 1.
    /// </summary>
    private int Privods;

    // Само управление
    [Separator("Winch")]
    [HideInInspector]
    public LebOnline LO;

    public GameObject Menu;

    public GameObject Button;

    [Separator("Respawned")]
    // Респаун
    public float timers;
    public Slider _Gridroudar;
    public GameObject RespawnedText;

    [HideInInspector]
    public interappodeal Ads;

    [Separator("Light")]
    // Подсветка
    [HideInInspector]
    public LightNetwork LN;

    public Image _Light;

    [Separator("Map")]
    public GameObject Map;

    public Image _Map;

    [Separator("Canistr_Repair")]
    public Text[] Repair_CanistrKits;

    [Separator("Damage")]
    public Text[] Damage_Refuiled;

    private int MapMode;

    private int LightMode;

    private int Wheelow_High;

    private int redycted;

    /// <summary>
    /// Becomes true once the current car's Lebedka count has been read, and it is never reset, so a
    /// car that registers later is not checked again.
    /// </summary>
    private bool Find;

    private float timer = 3;

    private bool Loaded;

    // Use this for initialization
    void Start () {
        Ads = gameObject.GetComponent<interappodeal>();
        Menu.SetActive(false);
        Button.SetActive(true);
        LoadCon.SetActive(true);
        GameCon.SetActive(false);
        // These labels are written here and again only after a kit button press.
        Repair_CanistrKits[0].text = "" + ObscuredPrefs.GetInt("Canistr");
        Repair_CanistrKits[1].text = "" + ObscuredPrefs.GetInt("RepairKit");
    }

    public void _MapOnOff()
    {
        MapMode = MapMode + 1;
        if(MapMode>=2)
        {
            MapMode = 0;
        }

        if(MapMode==0)
        {
            Map.SetActive(false);
            _Map.color = Color.white;
        }

        if (MapMode == 1)
        {
            Map.SetActive(true);
            _Map.color = Color.red;
        }
    }

    /// <summary>
    /// The counter never reads the lights' real state, so the icon matches the lights only if they
    /// start off; the first press calls LightOns.
    /// </summary>
    public void LightOnOff()
    {
        LightMode = LightMode + 1;
        if(LightMode >= 2)
        {
            LightMode = 0;
        }

        if(LightMode == 0)
        {
            LN.LightOffs();
            _Light.color = Color.white;
        }

        if (LightMode == 1)
        {
            LN.LightOns();
            _Light.color = Color.red;
        }
    }


    // Меню Лебедки
    public void ON(int i)
    {
        // Option 0 calls LO.ON and shows the menu in place of the button, 1 calls LO._Close and
        // swaps them back, and any other value does nothing.
        if (i == 0)
        {
            LO.ON();
            Menu.SetActive(true);
            Button.SetActive(false);
        }

        if (i == 1)
        {
            LO._Close();
            Menu.SetActive(false);
            Button.SetActive(true);
        }
    }

    // КАНИСТРА
    public void KanisterKit()
    {
        // One Canistr is spent only when at least one is stored; it adds 0.3 to fuelInput, capped
        // at 1, so 0.8 becomes 1.0 rather than 1.1. The labels refresh whether or not a kit was
        // spent.
        if(ObscuredPrefs.GetInt("Canistr") >=1)
        {
            ObscuredPrefs.SetInt("Canistr", ObscuredPrefs.GetInt("Canistr") - 1);
            Rcc.fuelInput = Rcc.fuelInput + 0.3f;

            if (Rcc.fuelInput  >= 1)
            {
                Rcc.fuelInput = 1;
            }
        }

        Repair_CanistrKits[0].text = "" + ObscuredPrefs.GetInt("Canistr");
        Repair_CanistrKits[1].text = "" + ObscuredPrefs.GetInt("RepairKit");
    }

    // РЕМОНТ
    public void RepairKit()
    {
        // Same pattern for RepairKit: 50 health is added, capped at maxHealth, so 80 out of 100
        // becomes 100.
        if (ObscuredPrefs.GetInt("RepairKit") >= 1)
        {
            ObscuredPrefs.SetInt("RepairKit", ObscuredPrefs.GetInt("RepairKit") - 1);
            Rcc.curHealth = Rcc.curHealth + 50;

            if (Rcc.curHealth >= Rcc.maxHealth)
            {
                Rcc.curHealth = Rcc.maxHealth;
            }
        }

        Repair_CanistrKits[0].text = "" + ObscuredPrefs.GetInt("Canistr");
        Repair_CanistrKits[1].text = "" + ObscuredPrefs.GetInt("RepairKit");
    }

    // Для моста
    public  void whhigh()
    {
        // The first press calls whlow and turns the icon red, and the second press returns to
        // whhigh.
        Wheelow_High = Wheelow_High + 1;
        if(Wheelow_High>=2)
        {
            Wheelow_High = 0;
        }

        if(Wheelow_High==0)
        {
            Rcc.whhigh();
            Wheelh_l.color = Color.white;
        }

        if(Wheelow_High==1)
        {
            Rcc.whlow();
            Wheelh_l.color = Color.red;
        }
    }

    // Для раздатки
    public  void redyctedhigh()
    {
        redycted = redycted + 1;
        if (redycted >= 2)
        {
            redycted = 0;
        }

        if (redycted == 0)
        {
            Rcc.redyctedhigh();
            redyctedh.color = Color.white;
        }

        if (redycted == 1)
        {
            Rcc.redyctedlow();
            redyctedh.color = Color.red;
        }
    }

    // Переключить тягу 
    public void _Privod()
    {
        // The first press selects rwd and shows Privod[0], the next selects awd and shows
        // Privod[1], so exactly one of the two images is enabled after any press.
        Privods = Privods + 1;
        if(Privods >=2)
        {
            Privods = 0;
        }

        if(Privods == 0)
        {
            Rcc.awd();
            Privod[0].enabled = false;
            Privod[1].enabled = true;

        }

        if (Privods == 1)
        {
            Rcc.rwd();
            Privod[0].enabled = true;
            Privod[1].enabled = false;
        }    
    }

    // Нажатие кнопки Респауна
    public void RespBut()
    {
        // Restarts the Gidroudar countdown at 4 seconds, hides the respawn text and calls
        // Ads.pokaz.
        LO.RespBut();
        timers = 4;
        RespawnedText.SetActive(false);
        Ads.pokaz();
    }

    /// <summary>
    /// Option 0 shows the slider and sets LO.Gidroudar, which starts the countdown in LateUpdate; 1
    /// hides the slider and stops the countdown.
    /// </summary>
    public void _Gluboko(int i)
    {
        if(i == 0)
        {
            _Gridroudar.gameObject.SetActive(true);
            LO.Gidroudar = true;
        }

        if (i == 1)
        {
            _Gridroudar.gameObject.SetActive(false);
            LO.Gidroudar = false;
        }
    }

    
    private void RPCGluboko()
    {
        LO._Gluboko();
    }

    

        
    private void LateUpdate()
    {
        // The panel swap happens once, after which Loaded stays true.
        if (Loaded == false)
        {
            timer -= Time.deltaTime;
            if (timer < 0)
            {
                LoadCon.SetActive(false);
                GameCon.SetActive(true);
                Loaded = true;
            }
        }

        // Everything below waits for a UI_Car to assign Rcc, and it expects LO to be assigned at
        // the same time, as UI_Car does.
        if (Rcc == null)
        {
        }
        else
        {
            if (Find == false)
            {
                // The count is read under the car's NameCAR name plus Lebedka: 0 hides the button
                // and 1 or more shows it. A negative value matches neither branch, so the check
                // repeats on the next frame.
                if(ObscuredPrefs.GetInt(Rcc.GetComponent<NameCAR>().Name + "Lebedka") == 0)
                {
                    Button.SetActive(false);
                    Find = true;
                }

                if (ObscuredPrefs.GetInt(Rcc.GetComponent<NameCAR>().Name + "Lebedka") >= 1)
                {
                    Button.SetActive(true);
                    Find = true;
                }

            }
                
            // While Gidroudar is set, timers drops by the frame time. With health above zero the
            // slider shows the remaining seconds; at zero or below the slider hides and the
            // countdown restarts at 5.
            if(LO.Gidroudar == true)
            {
                timers = timers - Time.deltaTime;
                if(timers >0)
                {
                    if (Rcc.curHealth <= 0)
                    {
                        _Gridroudar.gameObject.SetActive(false);
                        timers = 5;
                    }
                    else
                    {
                        _Gridroudar.gameObject.SetActive(true);
                        _Gridroudar.value = timers;
                    }
                    
                }

                // Each expiry removes 50 health and restarts the countdown at 5, so staying in
                // costs 50 health every 5 seconds after the first expiry.
                if(timers<=0)
                {
                    timers = 5;
                    Rcc.curHealth = Rcc.curHealth - 50;
                }
            
            }

            // Наносимость Урона / Бака
            
            float Litr = Rcc.fuels1 *Rcc.MaxLitr[Rcc._Engine];
            // Litres are fuels1 times the current engine's MaxLitr, truncated by the cast: 0.456
            // times 60 is 27.36, which shows as 27.
            int litres = (int)Litr;
            // Shows health lost over the maximum: 70 health out of 100 reads 30/100.
            Damege.text = "" + (Rcc.maxHealth - Rcc.curHealth) + "/" + Rcc.maxHealth;
            Fuels.text = "" + litres + "/" + Rcc.MaxLitr[Rcc._Engine];

            if(Rcc.curHealth <= 3)
            {
                Damege.color = Color.red;
            }
            else
            {
                Damege.color = Color.white;
            }

            if(Rcc.fuels1 <= 0.1f)
            {
                Fuels.color = Color.red;
            }
            else
            {
                Fuels.color = Color.white;
            }

            

            // Кнокпи для пополнения Топлива / Ремонта
            if (Rcc.fuelInput <= 0.5f)
            {
                // The refuel button follows fuelInput, not fuels1, and appears at 0.5 or below;
                // the repair button below appears at half health or less.
                PlusFuel.SetActive(true);
            }
            else
            {
                PlusFuel.SetActive(false);
            }

            if (Rcc.curHealth <= Rcc.maxHealth / 2)
            {
                PlusRemont.SetActive(true);
            }
            else
            {
                PlusRemont.SetActive(false);
            }
        }
    }
}
