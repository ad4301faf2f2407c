// Stand-in for Realistic Car Controller's RCC_Light: a car light, on at night when day_n is set.
using UnityEngine;

public class RCC_Light : MonoBehaviour
{
    public bool day_n;
}
