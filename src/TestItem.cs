/*
 * Applies one saved choice among several variants of a car part, such as a tint colour, a
 * protection value or a wheel set. Start reads the player's stored index and colour settings from
 * prefs, seeding defaults on first run. _Start then passes them to _ON, either locally or to every
 * client through a buffered Photon RPC. _ON shows only the chosen variant's objects and applies
 * its colour, textures, protection value or wheel physics. In the shop, LateUpdate keeps
 * reapplying the protection and wheel values.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class TestItem : MonoBehaviour
{
    
    [Header("Network")]
    public PhotonView Pv;
    
    [Header("PrefsName")]
    public string PlayerName;
    
    public string ItemName;
    
    public int ItemSavePrefs;
    
    public NameCAR Nc;
    
    [Header("ObjStats")]
    public string Name;
    
    public int RecuireLVL;
    
    [Header("Price")]
    public bool Shop;
    
    public int PriceMoney;
    
    public int PriceCristal;
    
    [Header("ListObj")]
    public ittest[] item;
    
    /// <summary>
    /// Index of the chosen variant, read in Start from the key PlayerName + ItemName. It indexes
    /// item and the parallel arrays SusDist, Radius, ForwSt, Massa, Spring, Damper and PROTECTION,
    /// so each of them needs more than i entries.
    /// </summary>
    public int i;
    
    public int Elements;
    
    [Header("Wheels")]
    public bool isWheel;
    
    public WheelCollider[] WC;
    
    public RCC_WheelCollider[] RWC;
    
    public float[] SusDist;
    
    public float[] Radius;
    
    public float[] ForwSt;
    
    public float[] Massa;
    
    public float[] Spring;
    
    public float[] Damper;
    
    /// <summary>
    /// A struct, so it is filled here and then copied by value into each WheelCollider's
    /// suspensionSpring.
    /// </summary>
    private JointSpring Sp;
    
    [Header("Color")]
    public bool IsColor;
    
    public string _Color;
    
    public Color color;
    
    public string Startcolor;
    
    public int Naklei;
    
    [Header("PROTECTION")]
    public bool PROTECT;
    
    public int[] PROTECTION;
    
    public int ID_PROTECTION;
    
    private void Start()
    {
        // Prefs keys are built by plain concatenation with the player's name, so each name keeps
        // its own choices. With PlayerName "P1" and ItemName "Wheels", the first key below is
        // "P1Wheels0", and it is seeded with 3 when absent.
        PlayerName = Nc.Name;
        if (ObscuredPrefs.HasKey(PlayerName + ItemName + 0) == true)
        {
            ObscuredPrefs.GetInt(PlayerName + ItemName + 0);
        }
        else
        {
            ObscuredPrefs.SetInt(PlayerName + ItemName + 0, 3);
        }
        // This key uses Name as set in the Inspector, because the Shop branch below only
        // overwrites Name after this point.
        if (ObscuredPrefs.HasKey(PlayerName + ItemName + Name) == true)
        {
            ObscuredPrefs.GetInt(PlayerName + ItemName + Name);
        }
        else
        {
            ObscuredPrefs.SetInt(PlayerName + ItemName + Name, 0);
        }
        if (IsColor == true)
        {
            // The colour string and decal index are seeded on first run with Startcolor and 0,
            // then read into the fields so _Start can pass them on.
            if (PlayerPrefs.HasKey(PlayerName + "Color") == true)
            {
                PlayerPrefs.GetString(PlayerName + "Color");
            }
            else
            {
                PlayerPrefs.SetString(PlayerName + "Color", Startcolor);
            }
            if (PlayerPrefs.HasKey(PlayerName + "Naklei") == true)
            {
                PlayerPrefs.GetInt(PlayerName + "Naklei");
            }
            else
            {
                PlayerPrefs.SetInt(PlayerName + "Naklei", 0);
            }
            Naklei = PlayerPrefs.GetInt(PlayerName + "Naklei");
            _Color = PlayerPrefs.GetString(PlayerName + "Color");
        }
        // When this key was never written the read gives 0, which selects the first variant.
        i = ObscuredPrefs.GetInt(PlayerName + ItemName);
        // In the shop, the displayed name, level and prices come from the chosen variant rather
        // than from the Inspector values.
        if (Shop == true)
        {
            Name = item[i].Name;
            RecuireLVL = item[i].RecuireLVL;
            PriceMoney = item[i].PriceMoney;
            PriceCristal = item[i].PriceCristal;
        }
        _Start();
    }
    
    private void _Start()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so unless a "Network" value of 1 is
        // stored, the part is applied locally only.
        if (PlayerPrefs.GetInt("Network") == 1)
        {
            // AllBuffered makes the call reach players who join later too, so they see the same
            // part. The choice travels with the call, since each player's prefs hold their own.
            Pv.RPC("_ON", PhotonTargets.AllBuffered, i, _Color, Naklei);
        }
        else
        {
            _ON(i, _Color, Naklei);
        }
    }
    
    /// <summary>
    /// The index, colour and decal arrive as arguments that hide the fields of the same names, so
    /// every client applies the sender's choice rather than its own stored one.
    /// </summary>
    [PunRPC]
    public void _ON(int i, string _Color, int Naklei)
    {
        // Выключаем все элементы в массиве
        for (int a = 0; a < item.Length; a++)
        {
            // Every variant's objects are hidden first, so only the chosen set stays visible
            // afterwards.
            for (int b = 0; b < item[a].item.Length; b++)
            {
                item[a].item[b].SetActive(false);
            }
        }
        // Включаем текущий элемент
        if (item[i].item.Length > 0)
        {
            // The colour, protection and wheel steps sit inside this loop. They run once per
            // object of the variant, and not at all when the variant has no objects.
            for (int c = 0; c < item[i].item.Length; c++)
            {
                item[i].item[c].SetActive(true);
                // Если это цвет
                if (IsColor == true)
                {
                    // TryParseHtmlString accepts forms such as "#FF0000" or "red". If parsing
                    // fails, the material keeps its previous colour and textures.
                    if (ColorUtility.TryParseHtmlString(_Color, out color) == true)
                    {
                        // Renderer.material gives this renderer its own material instance, so the
                        // tint does not change other objects that share the asset. Only the
                        // variant's first object is tinted.
                        item[i].item[0].GetComponent<MeshRenderer>().material.color = color;
                        // Устанавливаем текстуры накладок и винила
                        item[i].item[0].GetComponent<MeshRenderer>().material.SetTexture("_MaskLogo", item[0].Naklei[Naklei]);
                        // This line and the one above read both texture arrays from item[0],
                        // whatever variant is chosen, at index Naklei, so each array needs more
                        // than Naklei entries.
                        item[i].item[0].GetComponent<MeshRenderer>().material.SetTexture("_MainTex", item[0].Vinil[Naklei]);
                    }
                }
                else
                {
                    // Обработка других настроек (PROTECTION, isWheel и т.д.)
                    if (PROTECT == true)
                    {
                        // Writes the chosen variant's value into slot ID_PROTECTION of the car
                        // controller on Nc's object.
                        Nc.GetComponent<RCC_CarControllerV3>().PROTECTION[ID_PROTECTION] = PROTECTION[i];
                    }
                    if (isWheel == true)
                    {
                        // Only spring and damper vary per variant; the target position is the same
                        // for all.
                        Sp.targetPosition = 0.47f;
                        Sp.spring = Spring[i];
                        Sp.damper = Damper[i];
                        // The loop runs over RWC.Length but also indexes WC, so the two arrays
                        // pair up by index and WC needs at least as many entries.
                        for (int d = 0; d < RWC.Length; d++)
                        {
                            RWC[d].StiffnessItem = ForwSt[i];
                            WC[d].suspensionDistance = SusDist[i];
                            WC[d].radius = Radius[i];
                            WC[d].suspensionSpring = Sp;
                            WC[d].mass = Massa[i];
                            // The car's mass is set from the same Massa entry as each wheel's
                            // mass.
                            RWC[0].carController.Mass = Massa[i];
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// In the shop, protection and wheel values are written again every frame from the field i, so
    /// they follow i without another call to _ON. Object visibility and colour are not refreshed
    /// here.
    /// </summary>
    private void LateUpdate()
    {
        if (Shop == true)
        {
            if (IsColor == false)
            {
                if (PROTECT == true)
                {
                    Nc.GetComponent<RCC_CarControllerV3>().PROTECTION[ID_PROTECTION] = PROTECTION[i];
                }
                if (isWheel == true)
                {
                    Sp.targetPosition = 0.47f;
                    Sp.spring = Spring[i];
                    Sp.damper = Damper[i];
                    for (int a = 0; a < RWC.Length; a++)
                    {
                        RWC[a].StiffnessItem = ForwSt[i];
                        WC[a].suspensionDistance = SusDist[i];
                        WC[a].radius = Radius[i];
                        WC[a].suspensionSpring = Sp;
                        WC[a].mass = Massa[i];
                        RWC[0].carController.Mass = Massa[i];
                    }
                }
            }
        }
    }
}
