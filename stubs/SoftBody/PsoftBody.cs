// Stand-in for the soft-body asset's PsoftBody: a script component that records each deformation
// asked of it and does not deform a mesh.
using System.Collections.Generic;
using UnityEngine;

public class PsoftBody : MonoBehaviour
{
    [System.Serializable]
    public class Deformation
    {
        public Vector3 point;
        public Vector3 normal;
        public float radius;
        public float strength;
    }

    // Stand-in only: every DeformAtPoint call, in order.
    public List<Deformation> deformations = new List<Deformation>();

    public void DeformAtPoint(Vector3 point, Vector3 normal, float radius, float strength, bool b, float f)
    {
        deformations.Add(new Deformation
        {
            point = point,
            normal = normal,
            radius = radius,
            strength = strength
        });
    }
}
