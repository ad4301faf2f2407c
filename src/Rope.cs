/*
 * Declares an empty component whose explicit no-argument constructor does nothing.
 */
using UnityEngine;

public class Rope : MonoBehaviour
{
	public Rope()
	{
	}
}
