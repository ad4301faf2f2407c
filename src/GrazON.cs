/*
 * Dents soft-body ground under the wheels while the vehicle is inside a "Grazz1" trigger. The
 * trigger callbacks set is1. A repeating DeformMud call, started in Start, casts a ray forward
 * from each wheel transform and deforms any PsoftBody it hits, with strength one.
 */
using UnityEngine;

public class GrazON : MonoBehaviour
{
    public Transform[] wheel1;

    public bool is1;

    public float one;

    /// <summary>
    /// Read only once in Start as the repeat interval, so changing it later has no effect.
    /// </summary>
    public float Time = 0.3f;

    private void Start()
    {
        // The method is invoked by its name, so it must stay named DeformMud.
        InvokeRepeating("DeformMud", 0.3f, Time);
    }

    public void OnTriggerStay(Collider other)
    {
        if (other.GetComponent<Collider>().tag == "Grazz1")
        {
            is1 = true;
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<Collider>().tag == "Grazz1")
        {
            is1 = false;
        }
    }

    private void DeformMud()
    {
        if (!is1)
        {
            return;
        }

        int i = 0;
        while (i < wheel1.Length)
        {
            Ray ray = new Ray(wheel1[i].transform.position, wheel1[i].transform.forward);
            // The ray has no length limit, so it hits the first collider at any distance along the
            // wheel's forward axis.
            if (Physics.Raycast(ray, out RaycastHit hitInfo))
            {
                PsoftBody softBody = hitInfo.transform.GetComponent<PsoftBody>();
                if (softBody)
                {
                    softBody.DeformAtPoint(hitInfo.point, hitInfo.normal, one, 1f, false, 0f);
                }
            }

            i++;
        }
    }
}
