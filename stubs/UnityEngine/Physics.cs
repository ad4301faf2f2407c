// Stand-in for Unity's physics types. Nothing is simulated: bodies hold their values and AddForce
// changes the velocity by one physics step; Physics.Raycast tests enabled BoxColliders as boxes in
// world space.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Acceleration = 5 }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public Vector3 centerOfMass;
        public bool isKinematic;
        // An acceleration, the one mode the scripts pass: mass plays no part.
        public void AddForce(Vector3 force, ForceMode mode)
        {
            // The velocity changes at once in this stub, while Unity applies the force during the
            // next physics step, so a velocity read just after the call there is still the old
            // one.
            if (!isKinematic) velocity += force * Time.fixedDeltaTime;
        }
    }

    public class PhysicMaterial : Object { }

    public class Collider : Component
    {
        public bool enabled = true;
        public PhysicMaterial sharedMaterial;
    }
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }
    public class MeshCollider : Collider { }

    public struct JointSpring
    {
        public float spring;
        public float damper;
        public float targetPosition;
    }

    public class WheelCollider : Collider
    {
        public float suspensionDistance = 0.3f;
        public float radius = 0.5f;
        public JointSpring suspensionSpring;
        public float mass = 20f;
        public float wheelDampingRate = 0.25f;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }

        // The nearest enabled BoxCollider on an active object that the ray enters within maxDistance.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            bool any = false;
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>().Where(b => b.enabled))
            {
                Transform t = box.transform;
                Vector3 o = t.InverseTransformPoint(ray.origin);
                Vector3 d = t.InverseTransformPoint(ray.origin + ray.direction) - o;
                Vector3 min = box.center - box.size / 2, max = box.center + box.size / 2;
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                int axis = -1; float side = 0;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    float oi = Get(o, i), di = Get(d, i), lo = Get(min, i), hi = Get(max, i);
                    if (Math.Abs(di) < 1e-9f) { miss = oi < lo || oi > hi; continue; }
                    float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
                    float near = Math.Min(t1, t2), far = Math.Max(t1, t2);
                    if (near > enter) { enter = near; axis = i; side = di > 0 ? -1 : 1; }
                    exit = Math.Min(exit, far);
                }
                if (miss || axis < 0 || enter > exit || enter < 0 || enter > maxDistance) continue;
                if (any && enter >= hitInfo.distance) continue;
                Vector3 localNormal = new Vector3(axis == 0 ? side : 0, axis == 1 ? side : 0, axis == 2 ? side : 0);
                hitInfo = new RaycastHit { point = ray.GetPoint(enter), normal = (t.rotation * localNormal).normalized, distance = enter, collider = box };
                any = true;
            }
            return any;
        }

        static float Get(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }
    }
}
