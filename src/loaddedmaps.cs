/*
 * Activates one map object at start, chosen from the "MapSel" and "GameSel" prefs. GameSel 0 picks
 * from mapgruz and 1 from maptrophy; any other value activates nothing.
 */
using UnityEngine;

public class loaddedmaps : MonoBehaviour
{
    public GameObject[] mapgruz;

    public GameObject[] maptrophy;

    public int maps;

    public int rejim;

    private void Start()
    {
        maps = PlayerPrefs.GetInt("MapSel");
        rejim = PlayerPrefs.GetInt("GameSel");
        play();
    }

    public void play()
    {
        if (rejim == 0)
        {
            // MapSel indexes the chosen array. For example, MapSel 2 with GameSel 1 activates
            // maptrophy[2].
            mapgruz[maps].SetActive(true);
        }

        if (rejim == 1)
        {
            maptrophy[maps].SetActive(true);
        }
    }
}
