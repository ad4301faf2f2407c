/*
 * Spawns the car prefab whose index is saved under "SelectPlayer", at this object's position and
 * rotation.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class CarSpawner : MonoBehaviour
{
    public GameObject[] Car;

    private int _Car;

    private void Awake()
    {
        // The index is read in Awake so it is ready before Start creates the car. It must be a
        // valid index into Car.
        _Car = ObscuredPrefs.GetInt("SelectPlayer");
    }

    private void Start()
    {
        GameObject car = Object.Instantiate(Car[_Car]);
        car.transform.position = transform.position;
        car.transform.rotation = transform.rotation;
    }
}
