/*
 * Each LateUpdate, after the target has moved, places this object at the target's position plus a
 * fixed world-axis offset (Distance, Height, Bok) and yaws it by the target's Y angle minus RotY.
 */
using UnityEngine;


namespace UnityStandardAssets.Utility
{
    public class FollowTarget : MonoBehaviour
    {
        // The target we are following
        public Transform target;
        public float Distance;
        public float Height;
        public float Bok;
        public float RotX;
        public float RotY;
        public float RotZ;

        private void LateUpdate()
        {
            transform.position = target.position + new Vector3(Distance,Height, Bok);
            transform.rotation = Quaternion.Euler(RotX, target.eulerAngles.y - RotY, RotZ);
        }
    }
}
