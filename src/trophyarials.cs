/*
 * When a collider tagged "Player" enters, hides old and shows news. Nothing here switches them
 * back.
 */
using UnityEngine;

public class trophyarials : MonoBehaviour
{
    public GameObject old;

    public GameObject news;

    public void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().tag == "Player")
        {
            old.SetActive(false);
            news.SetActive(true);
        }
    }
}
