/*
 * UI handlers that show or hide a panel together with its LebOnline component, swapping it with a
 * button, and reload the current scene.
 */
using UnityEngine;

public class Rest11 : MonoBehaviour
{
    public LebOnline leb;

    public GameObject go;

    public GameObject button;

    public void LebOn()
    {
        button.SetActive(false);
        go.SetActive(true);
        leb.enabled = true;
    }

    public void LebOff()
    {
        button.SetActive(true);
        go.SetActive(false);
        leb.enabled = false;
    }

    public void Restart()
    {
        // Reloads the active scene by its build index through the legacy LoadLevel API.
        Application.LoadLevel(Application.loadedLevel);
    }
}
