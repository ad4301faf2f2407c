/*
 * An empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class setparticle : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
