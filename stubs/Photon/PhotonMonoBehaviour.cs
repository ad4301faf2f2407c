// Stand-in for PUN classic's Photon.MonoBehaviour: a script base class with photonView.
namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        // The PhotonView on the same GameObject, or null when there is none.
        public PhotonView photonView
        {
            get { return GetComponent<PhotonView>(); }
        }
    }
}
