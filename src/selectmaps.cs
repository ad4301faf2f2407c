/*
 * A map picker that steps map through 0, 1 and 2 and redraws imagemap from imgmap[map] every 0.1
 * seconds. selmaps stores map under MapSel and the mode rejim under GameSel, then loads the scene
 * named by maps. upMapTrophy and downMapTrophy jump straight to map 2 or 3 and load at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class selectmaps : MonoBehaviour
{
    public int map;
    public string maps;
    public Image imagemap;
    public Sprite[] imgmap;
	// 0 - сингл, 1 - мульт
	public int rejim ;

    void Start() {
        // Polling keeps the preview in step with map however map changes; imgmap needs an entry
        // for every value map can take.
        InvokeRepeating("obnov", 0.1F, 0.1F);
    }
   public  void obnov()
    {
        imagemap.sprite = imgmap[map];
    }

    public void upMapSingle()
    {
        // Wraps only when map reaches exactly 3, so stepping up from 2 returns to 0.
        map++;
      

        if (map == 3)
        {
            map = 0;
        }
    }

    public void downMapSingle()
    {
        // Wraps only when map reaches exactly -1, so stepping down from 0 lands on 2.
        map--;
      
        if (map == -1)
        { 
            map = 2;
        }
    }
    public void upMapTrophy()
    {
        map = 2;
      
           selmaps();
        
    }

    public void downMapTrophy()
    {
        map = 3;
        selmaps();
    }

    /// <summary>
    /// Every branch writes the same two keys and loads the same scene; only rejim 0 or 1 with map 0
    /// to 4 does anything. For example, rejim 1 with map 3 stores MapSel 3 and GameSel 1, then
    /// loads maps.
    /// </summary>
    public void selmaps()
    {
        if (rejim == 0)
        {
            if (map == 0)
            {
                PlayerPrefs.SetInt("MapSel", map);
                PlayerPrefs.SetInt("GameSel", 0);
                Application.LoadLevel(maps);
            }
            
            if (map == 1)
            {
                PlayerPrefs.SetInt("MapSel", map);
                PlayerPrefs.SetInt("GameSel", 0);
                Application.LoadLevel(maps);
            }
            if (map == 2)
            {
                PlayerPrefs.SetInt("MapSel", map);
                PlayerPrefs.SetInt("GameSel", 0);
                Application.LoadLevel(maps);
            }
            if (map == 3)
            {
                PlayerPrefs.SetInt("MapSel", map);
                PlayerPrefs.SetInt("GameSel", 0);
                Application.LoadLevel(maps);
            }
            if (map == 4)
            {
                PlayerPrefs.SetInt("MapSel", map);
                PlayerPrefs.SetInt("GameSel", 0);
                Application.LoadLevel(maps);
            }
        }
        if (rejim == 1)
        {
            if (map == 0)
            {
                PlayerPrefs.SetInt("MapSel", map);
                PlayerPrefs.SetInt("GameSel", 1);
                Application.LoadLevel(maps);
            }

            if (map == 1)
            {
                PlayerPrefs.SetInt("MapSel", map);
                PlayerPrefs.SetInt("GameSel", 1);
                Application.LoadLevel(maps);
            }
            if (map == 2)
            {
                PlayerPrefs.SetInt("MapSel", map);
                PlayerPrefs.SetInt("GameSel", 1);
                Application.LoadLevel(maps);
            }
            if (map == 3)
            {
                PlayerPrefs.SetInt("MapSel", map);
                PlayerPrefs.SetInt("GameSel", 1);
                Application.LoadLevel(maps);
            }
            if (map == 4)
            {
                PlayerPrefs.SetInt("MapSel", map);
                PlayerPrefs.SetInt("GameSel", 1);
                Application.LoadLevel(maps);
            }
        }
    }
}
