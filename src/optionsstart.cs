/*
 * Writes default settings on the first run. CarInput is set to "0" if it is missing. If quality is
 * missing, quality, GrassID, distID, pixelID and Graphics are all set to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class optionsstart : MonoBehaviour
{
   
	void Start ()
    {
	    
        if (PlayerPrefs.HasKey("CarInput"))
        {
            PlayerPrefs.GetString("CarInput");
        }
        else {
            PlayerPrefs.SetString("CarInput", "0");
        }

        // Only the presence of quality is checked, so the other four keys are written only when
        // quality is absent.
        if (PlayerPrefs.HasKey("quality"))
        {
            PlayerPrefs.GetInt("quality");
        }
        else
        {
            PlayerPrefs.SetInt("quality", 1);
            PlayerPrefs.SetInt("GrassID", 1);
            PlayerPrefs.SetInt("distID", 1);
            PlayerPrefs.SetInt("pixelID", 1);
            PlayerPrefs.SetInt("Graphics", 1);
        }
        
    }
	

}
