/*
 * Pressing F1 flips a private flag that starts true and writes its new value to the animator's
 * Move_Stop bool, so the first press sets it false.
 */
using UnityEngine;

public class Animation_Control : MonoBehaviour
{
    public Animator animator;
    private bool WindshieldOn = true;

    void Start()
    {

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F1))
        {
            WindshieldOn = !WindshieldOn;
            if (WindshieldOn == true)
            {
                animator.SetBool("Move_Stop", true);
            }
            else if (WindshieldOn == false)
            {
                animator.SetBool("Move_Stop", false);
            }
        }
    }
}
