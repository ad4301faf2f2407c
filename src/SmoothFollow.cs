using UnityEngine;

public enum CameraMode
{
    Follow,
    Salon
}

/// <summary>
/// The camera's mode, read by CamBlur: Salon is the view from inside the car.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
    public CameraMode cameraMode;
}
