// Stand-in for Realistic Car Controller's RCC_CarControllerV3, as extended by the game: health,
// fuel, protection and mass are plain fields; the drive, axle and range chosen are recorded.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true;
    public bool engineRunning;

    public int maxHealth;
    public int curHealth;

    // Fuel level 0..1; fuels1 follows it each frame.
    public float fuelInput = 1f;
    public float fuels1;
    // Tank size in litres for each engine, indexed by _Engine.
    public float[] MaxLitr;
    public int _Engine;

    // Protection of each fitted part; NewPronection sums them into maxHealth.
    public int[] PROTECTION;

    public float Mass;
    public float speed;
    public float gasInput;

    // Stand-in only: what awd/rwd, whhigh/whlow and redyctedhigh/redyctedlow chose.
    public string drive = "AWD";
    public bool lowAxle;
    public bool reducedRange;

    void Update()
    {
        fuels1 = fuelInput;
    }

    public void NewPronection()
    {
        int sum = 0;
        if (PROTECTION != null)
        {
            for (int i = 0; i < PROTECTION.Length; i++)
                sum += PROTECTION[i];
        }
        maxHealth = sum;
    }

    public void awd()
    {
        drive = "AWD";
    }

    public void rwd()
    {
        drive = "RWD";
    }

    public void whhigh()
    {
        lowAxle = false;
    }

    public void whlow()
    {
        lowAxle = true;
    }

    public void redyctedhigh()
    {
        reducedRange = false;
    }

    public void redyctedlow()
    {
        reducedRange = true;
    }
}
