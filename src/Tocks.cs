/*
 * Marks a transform, tock, whose position LineStolb uses as a line vertex.
 */
using UnityEngine;

public class Tocks : MonoBehaviour
{
    public Transform tock;
}
