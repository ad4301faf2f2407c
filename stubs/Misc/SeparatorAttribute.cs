// Stand-in for an inspector decoration attribute: a separator line with an optional title above a
// field. It only keeps its text.
using UnityEngine;

public class SeparatorAttribute : PropertyAttribute
{
    public readonly string title;

    public SeparatorAttribute()
    {
        title = "";
    }

    public SeparatorAttribute(string title)
    {
        this.title = title;
    }
}
