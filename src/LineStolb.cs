/*
 * Draws a fixed line through the Tocks anchor of each listed point once, in Awake, and then
 * disables itself.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class LineStolb : MonoBehaviour
{
    public List<Transform> points = new List<Transform>();

    public int T;

    private LineRenderer lineRenderer;

    private void Awake()
    {
        lineRenderer = GetComponent<LineRenderer>();
        // T sets the vertex count and must be at least points.Count so that each SetPosition index
        // exists.
        lineRenderer.positionCount = T;
        for (int i = 0; i < points.Count; i++)
        {
            Transform point = points[i];
            Transform tock = point.GetComponent<Tocks>().tock.transform;
            lineRenderer.SetPosition(i, tock.position);
        }

        // The positions are set only once, so the line does not follow the points if they move
        // later.
        gameObject.GetComponent<LineStolb>().enabled = false;
    }
}
