// Stand-in for an inspector decoration attribute: a separator line with an optional title above a
// field. Nothing is drawn.
using UnityEngine;

public class SeparatorAttribute : PropertyAttribute
{
    public SeparatorAttribute(string title)
    {
    }
}
