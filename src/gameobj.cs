using UnityEngine;

public class gameobj : Photon.MonoBehaviour {

    public gameobj go;
    // Use this for initialization
	void Start () {
        // Only the owner spawns the networked prefab "1"; the field go is only used to disable this
        // component on other clients.
        if (photonView.isMine)
        {
            PhotonNetwork.Instantiate("1", Vector3.zero, Quaternion.identity, 0);
        }
        else
         {
            go.enabled = false;
        }
	}
	
	
	
}
