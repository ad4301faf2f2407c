/*
 * Holds one purchase token: _Uncompiled splits StockToken on dots and dashes, then joins the first
 * five pieces back into Compiled as a.b-c-d-e.
 */
using UnityEngine;

[System.Serializable]

public class TokenUn
{
    public string StockToken;

    public string[] TokenUncompiled;

    public string Compiled;

    private int i;

    private int numberString;

    public void _Uncompiled()
    {
        TokenUncompiled = StockToken.Split('.', '-');

        if (i >= 0)
        {
            numberString = i + 1;
            i = i - 1;
        }
        // Fewer than five pieces throws IndexOutOfRangeException, and any pieces past the fifth
        // are dropped, so Compiled then differs from StockToken.
        Compiled = TokenUncompiled[0] + "." + TokenUncompiled[1] +"-"+TokenUncompiled[2] + "-" + TokenUncompiled[3] + "-" + TokenUncompiled[4];
        
    }
}
