/*
 * Instantiates the map prefab at index IDMap of Maps when the scene starts.
 */
using UnityEngine;

public class InstMap : MonoBehaviour
{
    public GameObject[] Maps;

    public GameObject inst_obj;

    public int IDMap;

    private void Start()
    {
        inst_obj = Object.Instantiate(Maps[IDMap]);
    }
}
