using UnityEngine;


/// <summary>
/// Static HSV helpers. h is in degrees from 0 to 360; s, v and a run from 0 to 1.
/// </summary>
public class Hue : MonoBehaviour
{
    /// <summary>
    /// Convert a hue to an RGB color. Saturation and value are both set to 1.
    /// NOTE: Working with hue alone is useful when creating effects that rely on bands of color, such as rainbows.
    /// Reference: http://en.wikipedia.org/wiki/HSL_and_HSV#From_HSV
    /// </summary>

    static public Color ColorFromHSV(float h, float s, float v, float a = 1f)
    {
        // no saturation, we can return the value across the board (grayscale)
        if (s == 0) return new Color(v, v, v,a);

        // which chunk of the rainbow are we in?
        float sector = (h % 360f) / 60f;

        // split across the decimal point
        int i = (int)sector;
        // Position inside the 60-degree sector. For example, h = 90 gives sector 1.5, i = 1 and f
        // = 0.5.
        float f = sector - i;

        float p = v * (1f - s);
        float q = v * (1f - s * f);
        float t = v * (1f - s * (1f - f));

        Color c = new Color(0f, 0f, 0f, a);
        // build our rgb color
        switch (i)
        {
            case 0:
                c.r = v;
                c.g = t;
                c.b = p;
                break;

            case 1:
                c.r = q;
                c.g = v;
                c.b = p;
                break;

            case 2:
                c.r = p;
                c.g = v;
                c.b = t;
                break;

            case 3:
                c.r = p;
                c.g = q;
                c.b = v;
                break;

            case 4:
                c.r = t;
                c.g = p;
                c.b = v;
                break;

            // Sector 5 lands here, along with any i outside 0–4.
            default:
                c.r = v;
                c.g = p;
                c.b = q;
                break;
        }
        return c;
    }

    /// <summary>
    /// Inverse of ColorFromHSV, ignoring alpha. h is -1 for black and greys, where hue is
    /// undefined.
    /// </summary>
    static public void ColorToHSV(Color color, out float h, out float s, out float v)
    {
        float minColor = Mathf.Min(Mathf.Min(color.r, color.g), color.b);
        float maxColor = Mathf.Max(Mathf.Max(color.r, color.g), color.b);
        float colorRange = maxColor - minColor;
        v = maxColor;
        // check for divide by zero
        if (!Mathf.Approximately(maxColor, 0f)){
           s= colorRange / maxColor;
        }
        else { s = 0f; h = -1f; return; }

        // Equal channels mean grey.
        if (Mathf.Approximately(minColor, maxColor)) { v = maxColor; s = 0f; h= -1f; return; }
        
        // find hue
        if (color.r == maxColor) h = (color.g - color.b) / colorRange;
        else if (color.g == maxColor) h = 2f + (color.b - color.r) / colorRange;
        else h = 4f + (color.r - color.g) / colorRange;
        // Offsets 0, 2 and 4 times 60 put red, green and blue at 0, 120 and 240 degrees. Negative
        // values wrap, so -30 becomes 330.
        h = h * 60f;
        if (h < 0f) h = h + 360f;
        
    }
}
