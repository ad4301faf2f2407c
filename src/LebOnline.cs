using UnityEngine;

/// <summary>
/// The car's winch, checkpoint respawn and deep-water flag. With the network pref at 1 the winch
/// and respawn calls go through the car's PhotonView, as in LightNetwork.
/// </summary>
public class LebOnline : MonoBehaviour
{
    [Separator("Winch")]
    public GameObject A;

    public float reach = 15f;

    [Separator("Respawn")]
    public GameObject Respawned;

    [Separator("Water")]
    public bool Gidroudar;

    private PhotonView pv;

    private Rigidbody rb;

    private LineRenderer rope;

    private bool hooked;

    private Vector3 hook;

    // Applied as an acceleration, so the pull does not depend on the car's mass.
    private float pull = 10f;

    private void Awake()
    {
        pv = gameObject.GetComponent<PhotonView>();
        rb = gameObject.GetComponent<Rigidbody>();
    }

    /// <summary>
    /// Called by TockALeb once A is set: the rope starts hidden at A.
    /// </summary>
    public void _Awake()
    {
        rope = gameObject.AddComponent<LineRenderer>();
        rope.positionCount = 2;
        rope.SetPosition(0, A.transform.position);
        rope.SetPosition(1, A.transform.position);
        rope.enabled = false;
    }

    public void ON()
    {
        if (PlayerPrefs.GetInt("Network") == 1)
        {
            pv.RPC("_Hook", PhotonTargets.All);
            return;
        }

        _Hook();
    }

    public void _Close()
    {
        if (PlayerPrefs.GetInt("Network") == 1)
        {
            pv.RPC("_Unhook", PhotonTargets.All);
            return;
        }

        _Unhook();
    }

    public void RespBut()
    {
        if (PlayerPrefs.GetInt("Network") == 1)
        {
            pv.RPC("_Resp", PhotonTargets.All);
            return;
        }

        _Resp();
    }

    public void _Gluboko()
    {
        Gidroudar = true;
    }

    /// <summary>
    /// Hooks to what lies straight ahead of A within reach; with nothing there, nothing is hooked.
    /// </summary>
    [PunRPC]
    private void _Hook()
    {
        if (Physics.Raycast(new Ray(A.transform.position, A.transform.forward), out RaycastHit hit, reach))
        {
            hook = hit.point;
            hooked = true;
            rope.enabled = true;
        }
    }

    [PunRPC]
    private void _Unhook()
    {
        hooked = false;
        rope.enabled = false;
    }

    [PunRPC]
    private void _Resp()
    {
        transform.position = Respawned.transform.position;
        transform.rotation = Respawned.transform.rotation;
        rb.velocity = Vector3.zero;
        rb.angularVelocity = Vector3.zero;
    }

    /// <summary>
    /// Runs only while enabled, so Rest11 stops the pull by disabling this component.
    /// </summary>
    private void Update()
    {
        if (hooked)
        {
            rb.AddForce((hook - A.transform.position).normalized * pull, ForceMode.Acceleration);
            rope.SetPosition(0, A.transform.position);
            rope.SetPosition(1, hook);
        }
    }
}
