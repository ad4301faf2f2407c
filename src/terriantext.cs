/*
 * Swaps the mesh collider's shared physics material: the first material while a Player-tagged
 * collider stays inside this trigger, and the second once it leaves.
 */
using UnityEngine;

public class terriantext : MonoBehaviour {

	public PhysicMaterial materialArray;
	public PhysicMaterial materialArray1;
	public int pointer;
	public MeshCollider mc;

	public void OnTriggerStay(Collider other)
    {
		if (other.GetComponent<Collider> ().tag == "Player") {
			mc.sharedMaterial = materialArray;
		}
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<Collider>().tag == "Player")
        {
			mc.sharedMaterial = materialArray1;
        }
    }
}
