using UnityEngine;

public class SpawnerOffline : MonoBehaviour
{
    public GameObject[] Player;

    public Transform[] SpawnPoints;

    private float x;

    private float y;

    private float z;

    private void Start()
    {
        int num = PlayerPrefs.GetInt("PlayerID");
        // Integer Random.Range excludes 4, so only the first four spawn points are used and at
        // least four are needed.
        Transform obj = SpawnPoints[Random.Range(0, 4)];
        x = obj.position.x;
        y = obj.position.y;
        z = obj.position.z;
        Object.Instantiate(Player[num], new Vector3(x, y, z), Quaternion.identity);
    }
}
