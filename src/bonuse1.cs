/*
 * Compares the typed InputField text with the keys of the first four ItemBonus entries and runs
 * _Start on each entry that matches.
 */
using UnityEngine;
using UnityEngine.UI;



public class bonuse1 : MonoBehaviour
{
    
    public InputField inputField;

    public ItemBonus[] Bonus;


    /// <summary>
    /// Bonus needs at least four entries for this indexing to succeed. The checks are separate ifs,
    /// so every entry whose key equals the text is redeemed.
    /// </summary>
    public void keypossed ()
    {
     

        string keypossed = inputField.text;
        if (keypossed == Bonus[0].Key)
        {
            Debug.Log("O CHET NASHOL");
            Bonus[0]._Start();

        }
        if (keypossed == Bonus[1].Key)
        {
            Debug.Log("O CHET NASHOL");
            Bonus[1]._Start();

        }

        if (keypossed == Bonus[2].Key)
        {
            Debug.Log("O CHET NASHOL");
            Bonus[2]._Start();

        }

        if (keypossed == Bonus[3].Key)
        {
            Debug.Log("O CHET NASHOL");
            Bonus[3]._Start();

        }




    }
}
