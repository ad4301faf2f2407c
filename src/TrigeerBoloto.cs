/*
 * While a Player-tagged collider is inside this trigger, Boloto is true on the player's wheelmass
 * component, and leaving sets it false. The player object is found by tag the first time it is
 * needed and then cached.
 */
using UnityEngine;

public class TrigeerBoloto : MonoBehaviour {

    public GameObject Player;

    /// <summary>
    /// Option 0 sets Boloto true and 1 sets it false. When Player is null, the method looks up the
    /// tagged object and calls itself again, so an object tagged Player must exist.
    /// </summary>
    private void _Start(int i )
    {

        if(i  == 0)
        {
            if (Player == null)
            {
                Player = GameObject.FindWithTag("Player");
                _Start(0);
            }
            else
            {
                Player.GetComponent<wheelmass>().Boloto = true;
            }
        }

        if (i == 1)
        {
            if (Player == null)
            {
                Player = GameObject.FindWithTag("Player");
                _Start(1);
            }
            else
            {
                Player.GetComponent<wheelmass>().Boloto = false;
            }
        }
    }

    private void OnTriggerEnter(Collider Other)
    {
        if(Other.gameObject.tag == "Player")
        {
            _Start(0);
        }
    }

    private void OnTriggerExit(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            _Start(1);
        }
    }
}
