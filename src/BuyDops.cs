/*
 * Sells repair kits and canisters for either 3 crystals or 5000 money, keeping every balance in
 * ObscuredPrefs and mirroring each item count into two Text labels. Start seeds any missing item
 * counter with 0 and then fills the labels. A purchase the player cannot afford shows a warning
 * object and starts a 5-second timer. Slot 0 of the shared actives and time arrays is for money,
 * and slot 1 is for crystals. LateUpdate counts that timer down and hides both warnings of that
 * currency.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using UnityEngine.UI;
public class BuyDops : MonoBehaviour 
{
	public Text[] RepairKitCol;
	public Text[] CanistrCol;
	public GameObject[] nomoney;
	public GameObject[] nocristal;
	/// <summary>
	/// Index 0 tracks the money warning and index 1 the crystal warning; the buy methods set these
	/// and LateUpdate clears them.
	/// </summary>
	bool[] actives;
	float[] time;

	void Start()
	{
		// Both buy methods index these arrays, so Start must run before any purchase button is
		// pressed.
		time = new float[2];
		actives = new bool[2];
		if (ObscuredPrefs.HasKey("RepairKit"))
		{
			ObscuredPrefs.GetInt("RepairKit");
		} else
		{
			ObscuredPrefs.SetInt ("RepairKit", 0);
		}

		if (ObscuredPrefs.HasKey("Canistr"))
		{
			ObscuredPrefs.GetInt("Canistr");
		} else
		{
			ObscuredPrefs.SetInt ("Canistr", 0);
		}
		LoadStats ();
	}
	/// <summary>
	/// A value of 0 buys a repair kit and 1 buys a canister; any other value does nothing. Example:
	/// Cristal 5 becomes 2 and RepairKit rises by one, while Cristal 2 shows nocristal[i] for 5
	/// seconds and leaves every balance unchanged.
	/// </summary>
	public void BuyGold(int i)
	{
		if (i == 0)
		{
			if (ObscuredPrefs.GetInt ("Cristal") >= 3) 
			{
				ObscuredPrefs.SetInt("Cristal", ObscuredPrefs.GetInt ("Cristal") - 3);
				ObscuredPrefs.SetInt ("RepairKit", ObscuredPrefs.GetInt ("RepairKit") + 1);
				LoadStats ();
			} else {
				actives[1] = true;
				nocristal [0].SetActive (true);
				// A repeated failure resets the countdown to a full 5 seconds instead of adding to
				// it.
				time [1] = 5f;
				LoadStats ();
			}
		}
		if (i == 1)
		{
			if (ObscuredPrefs.GetInt ("Cristal") >= 3) 
			{
				ObscuredPrefs.SetInt("Cristal", ObscuredPrefs.GetInt ("Cristal") - 3);
				ObscuredPrefs.SetInt ("Canistr", ObscuredPrefs.GetInt ("Canistr") + 1);
				LoadStats ();
			} else {
				actives[1] = true;
				nocristal [1].SetActive (true);
				time [1] = 5f;
				LoadStats ();
			}
		}
	}
	/// <summary>
	/// Same flow as BuyGold but paid in Money. Example: Money 7000 becomes 2000 and the count rises
	/// by one, while Money 4000 shows nomoney[i].
	/// </summary>
	public void BuySilver(int i)
	{
		if (i == 0)
		{
			if (ObscuredPrefs.GetInt ("Money") >= 5000) 
			{
				ObscuredPrefs.SetInt("Money", ObscuredPrefs.GetInt ("Money") - 5000);
				ObscuredPrefs.SetInt ("RepairKit", ObscuredPrefs.GetInt ("RepairKit") + 1);
				LoadStats ();
			} else {
				actives[0] = true;
				nomoney [0].SetActive (true);
				time [0] = 5f;
				LoadStats ();
			}
		}
		if (i == 1)
		{
			if (ObscuredPrefs.GetInt ("Money") >= 5000) 
			{
				ObscuredPrefs.SetInt("Money", ObscuredPrefs.GetInt ("Money") - 5000);
				ObscuredPrefs.SetInt ("Canistr", ObscuredPrefs.GetInt ("Canistr") + 1);
				LoadStats ();
			} else {
				actives [0] = true;
				nomoney [1].SetActive (true);
				time [0] = 5f;
				LoadStats ();
			}
		}
	}
	/// <summary>
	/// Both labels of each item show the same count; a negative stored count leaves the labels as
	/// they were.
	/// </summary>
	void LoadStats()
	{
		if (ObscuredPrefs.GetInt ("RepairKit") >= 0) {
			RepairKitCol [0].text = string.Empty + ObscuredPrefs.GetInt ("RepairKit");
			RepairKitCol [1].text = string.Empty + ObscuredPrefs.GetInt ("RepairKit");
		}
		if (ObscuredPrefs.GetInt ("Canistr") >= 0) {
			CanistrCol [0].text = string.Empty + ObscuredPrefs.GetInt ("Canistr");
			CanistrCol [1].text = string.Empty + ObscuredPrefs.GetInt ("Canistr");
		}
	}
	/// <summary>
	/// Counts each active timer down every frame. At zero, slot 0 hides both money warnings and
	/// slot 1 both crystal warnings.
	/// </summary>
	void LateUpdate()
	{
		if (actives [0]) {
			time [0] -= Time.deltaTime;
			// Time.deltaTime can step past zero, so the test is <= rather than ==.
			if (time [0] <= 0) {
				actives[0] = false;
				nomoney [0].SetActive (false);
				nomoney [1].SetActive (false);
			}
		}
		if (actives [1]) {
			time [1] -= Time.deltaTime;
			if (time [1] <= 0) {
				actives[1] = false;
				nocristal [0].SetActive (false);
				nocristal [1].SetActive (false);
			}
		}
	}
}
