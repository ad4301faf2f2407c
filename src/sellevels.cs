/*
 * Loads the scene whose name is held in Multiplayer, Single or Trophy when the matching button
 * method is called.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class sellevels : MonoBehaviour {

	public string Multiplayer;
    public string Single;
    public string Trophy;

    public void multiplayer ()
    {
        Application.LoadLevel(Multiplayer);
    }

    public void singl()
    {
        Application.LoadLevel(Single);
    }

    public void troph()
    {
        Application.LoadLevel(Trophy);
    }
}
