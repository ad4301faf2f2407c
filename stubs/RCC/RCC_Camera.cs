// Stand-in for Realistic Car Controller's RCC_Camera: records the car it is told to follow.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public GameObject playerCar;

    public void SetPlayerCar(GameObject player)
    {
        playerCar = player;
    }
}
