using UnityEngine;

public class TrigeerBoloto : MonoBehaviour {

    public GameObject Player;

    private void _Start(int i )
    {

        if(i  == 0)
        {
            if (Player == null)
            {
                GameObject _Player = GameObject.FindWithTag("Player");
                Player = _Player;
                _Start(0);
            }
            else
            {
                wheelmass Wheel = Player.GetComponent<wheelmass>();
                Wheel.Boloto = true;
            }
        }

        if (i == 1)
        {
            if (Player == null)
            {
                GameObject _Player = GameObject.FindWithTag("Player");
                Player = _Player;
                _Start(1);
            }
            else
            {
                wheelmass Wheel = Player.GetComponent<wheelmass>();
                Wheel.Boloto = false;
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
