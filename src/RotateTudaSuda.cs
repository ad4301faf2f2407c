/*
 * After TudaSuda is called, deactivates this object once one second has passed.
 */
using UnityEngine;

public class RotateTudaSuda : MonoBehaviour
{
    private float T;

    private bool On;

    public void TudaSuda()
    {
        T = 1f;
        On = true;
    }

    private void Update()
    {
        if (!On)
        {
            return;
        }

        T -= Time.deltaTime;
        if (T <= 0f)
        {
            // On stays true, so if the object is reactivated it is hidden again on its next Update
            // unless TudaSuda resets T.
            gameObject.SetActive(false);
        }
    }
}
