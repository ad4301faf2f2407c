/*
 * In every LateUpdate, sets this object's local position to TR's local position plus the x, y, z
 * offset.
 */
using UnityEngine;

public class LockAt : MonoBehaviour
{
    public Transform TR;

    public float x;

    public float y;

    public float z;

    private void LateUpdate()
    {
        transform.localPosition = new Vector3(TR.localPosition.x + x, TR.localPosition.y + y, TR.localPosition.z + z);
    }
}
