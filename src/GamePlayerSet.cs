using UnityEngine;

/// <summary>
/// The player's car in a level, found by skymap._Find. Price, Slojn and the EXP arrays are the
/// level's settings; Exp is rolled when the car starts and by StartGam, Up and Down, inside the
/// range that skymap shows.
/// </summary>
public class GamePlayerSet : MonoBehaviour
{
    [Separator("Car")]
    public RCC_CarControllerV3 RCC;

    public Rigidbody RB;

    [Separator("Cargo")]
    public GameObject Trailer;

    public GameObject[] gruz;

    public int I;

    [Separator("Revard")]
    public int Price;

    public int Exp;

    public int[] _EXP;

    public string Slojn;

    public int[] ExpTrial;

    public int itrial;

    public int[] ExpTrophy;

    public int itrophy;

    /// <summary>
    /// A car spawned after skymap.Start is found later by _Find without StartGam, so it takes the
    /// chosen map's figures here.
    /// </summary>
    private void Start()
    {
        Roll();
    }

    /// <summary>
    /// Holds the car until skymap._StartGame frees it. The mode comes from Regim: 0 cargo,
    /// 1 waypoint, 3 trial, 4 trophy; free ride (2) has no reward.
    /// </summary>
    public void StartGam()
    {
        RCC.canControl = false;
        RB.isKinematic = true;
        Roll();
    }

    /// <summary>
    /// Sets Exp inside the range shown for the mode, for the cargo chosen now.
    /// </summary>
    private void Roll()
    {
        itrial = PlayerPrefs.GetInt("MapTrial");
        itrophy = PlayerPrefs.GetInt("MapTrophy");
        int regim = PlayerPrefs.GetInt("Regim");
        // The int Random.Range excludes its max, so each max is one more than the shown bound.
        if (regim == 0)
        {
            Exp = Random.Range(_EXP[I], _EXP[I] * 2 + 1);
        }
        if (regim == 1)
        {
            Exp = Random.Range(_EXP[0], _EXP[0] * 3 + 1);
        }
        if (regim == 3)
        {
            Exp = Random.Range(ExpTrial[itrial], ExpTrial[itrial] * 3 + 1);
        }
        if (regim == 4)
        {
            Exp = Random.Range(ExpTrophy[itrophy], ExpTrophy[itrophy] * 3 + 1);
        }
    }

    public void Up()
    {
        I = I + 1;
        if (I >= gruz.Length)
        {
            I = 0;
        }
        Show();
    }

    public void Down()
    {
        I = I - 1;
        if (I < 0)
        {
            I = gruz.Length - 1;
        }
        Show();
    }

    private void Show()
    {
        for (int a = 0; a < gruz.Length; a++)
        {
            gruz[a].SetActive(a == I);
        }
        Roll();
    }
}
