/*
 * On Start, gathers this car's LebOnline, RCC_CarControllerV3 and LightNetwork components and
 * hands them to the UI_Convas on the Convas-tagged object, so the shared HUD drives whichever car
 * ran this last.
 */
using UnityEngine;

public class UI_Car : MonoBehaviour {

    [HideInInspector]
    public UI_Convas UIConvas;

   [HideInInspector]
   public LebOnline LebOnlines;

    [HideInInspector]
    public RCC_CarControllerV3 Rcc;

    [HideInInspector]
    public LightNetwork LN;
    // Use this for initialization
    void Start () {
        LebOnlines = gameObject.GetComponent<LebOnline>();
        Rcc = gameObject.GetComponent<RCC_CarControllerV3>();
        LN = gameObject.GetComponent<LightNetwork>();
        _Start();
    }

    /// <summary>
    /// Throws if no object is tagged Convas. Otherwise the recursive call runs once, after the
    /// lookup has filled UIConvas.
    /// </summary>
    private void _Start()
    {
        if (UIConvas == null)
        {
            UIConvas = GameObject.FindWithTag("Convas").GetComponent<UI_Convas>();
            _Start();
        }
        else
        {
            UIConvas.Rcc = Rcc;

            UIConvas.LO = LebOnlines;

            UIConvas.LN = LN;
        }
    }
}
