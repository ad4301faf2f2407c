/*
 * Hides a fuel canister when a collider tagged "Player" enters its trigger, and restores it five
 * seconds later.
 */
using UnityEngine;

public class FuelOns : MonoBehaviour
{
    public GameObject Canistr;

    public BoxCollider Col;

    public float t;

    public bool Ons;

    private void Start()
    {
        Ons = false;
    }

    private void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag != "Player")
        {
            return;
        }

        Ons = true;
        Canistr.SetActive(false);
        // With the collider off, no further triggers fire while the canister is gone.
        Col.enabled = false;
        t = 5f;
    }

    private void LateUpdate()
    {
        if (Ons)
        {
            // Counts down in LateUpdate. Once t drops below zero, the canister and collider come
            // back and t is reset.
            t -= Time.deltaTime;
            if (t < 0f)
            {
                Ons = false;
                Canistr.SetActive(true);
                Col.enabled = true;
                t = 5f;
            }
        }
    }
}
