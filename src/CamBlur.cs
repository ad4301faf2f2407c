/*
 * Keeps a helper object placed against the main camera and shows a panel on the camera's CamPodVod
 * component while this object's trigger overlaps colliders tagged "t1". Start finds the camera by
 * its MainCamera tag once; after that, LateUpdate places My every frame with the x, y, z offsets,
 * in a way that depends on the camera's SmoothFollow mode.
 */
using UnityEngine;

public class CamBlur : MonoBehaviour
{
    public Transform My;

    public Transform TR;

    public float x;

    public float y;

    public float z;

    public GameObject GO;

    private void Start()
    {
        _Start();
    }

    private void _Start()
    {
        if (GO == null)
        {
            GO = GameObject.FindWithTag("MainCamera");
            TR = GO.transform;
            // The repeat call finds GO already set and returns, so the lookup runs only once.
            _Start();
        }
    }

    private void LateUpdate()
    {
        if (GO == null)
        {
            return;
        }

        if (GO.GetComponent<SmoothFollow>().cameraMode == CameraMode.Salon)
        {
            My.localPosition = new Vector3(x, y + 1.2f, z);
        }
        else
        {
            // Outside Salon mode the y field is not used: the world position comes from the
            // camera's local position, 1.2 below it.
            My.position = new Vector3(TR.localPosition.x + x, TR.localPosition.y - 1.2f, TR.localPosition.z + z);
        }
    }

    private void OnTriggerEnter(Collider Other)
    {
        if (Other.tag == "t1")
        {
            GO.GetComponent<CamPodVod>().Panel.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider Other)
    {
        if (Other.tag == "t1")
        {
            GO.GetComponent<CamPodVod>().Panel.SetActive(false);
        }
    }
}
