using UnityEngine;

/// <summary>
/// The two colours of a nickname's gradient, set by NickNames.
/// </summary>
public class GradientColor : MonoBehaviour
{
    public Color firstColor;

    public Color secondColor;
}
