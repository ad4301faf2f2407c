/*
 * Stretches four spring meshes, one per wheel corner, so that each spans its two anchor
 * transforms. Every LateUpdate measures the world distance between each A and B pair and stores it
 * in the matching Distance field. It then sets that spring's local y scale to the distance times
 * Test, keeping its x and z scale.
 */
using UnityEngine;

public class prujina : MonoBehaviour
{
    [Separator("FL")]
    public Transform FL_A;

    public Transform FL_B;

    public float Distance_FL;

    public Transform FL;

    [Separator("FR")]
    public Transform FR_A;

    public Transform FR_B;

    public float Distance_FR;

    public Transform FR;

    [Separator("RL")]
    public Transform RL_A;

    public Transform RL_B;

    public float Distance_RL;

    public Transform RL;

    [Separator("RR")]
    public Transform RR_A;

    public Transform RR_B;

    public float Distance_RR;

    public Transform RR;

    /// <summary>
    /// Converts world distance into local scale. For example, a distance of 0.5 with Test 2 gives a
    /// y scale of 1.
    /// </summary>
    public float Test;

    private void LateUpdate()
    {
        Distance_FL = Vector3.Distance(FL_B.transform.position, FL_A.transform.position);
        // The scale is set afresh each frame rather than added to, so it depends only on where the
        // anchors are now.
        FL.localScale = new Vector3(FL.localScale.x, Distance_FL * Test, FL.localScale.z);
        Distance_FR = Vector3.Distance(FR_B.transform.position, FR_A.transform.position);
        FR.localScale = new Vector3(FR.localScale.x, Distance_FR * Test, FR.localScale.z);
        Distance_RL = Vector3.Distance(RL_B.transform.position, RL_A.transform.position);
        RL.localScale = new Vector3(RL.localScale.x, Distance_RL * Test, RL.localScale.z);
        Distance_RR = Vector3.Distance(RR_B.transform.position, RR_A.transform.position);
        RR.localScale = new Vector3(RR.localScale.x, Distance_RR * Test, RR.localScale.z);
    }
}
