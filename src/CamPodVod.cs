using UnityEngine;

public class CamPodVod : MonoBehaviour {

    public GameObject Panel;
	// Use this for initialization
	void Start () {
        // The panel always starts hidden, whatever its state in the scene.
        Panel.SetActive(false);
	}
}
