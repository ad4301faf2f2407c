/*
 * Spawns the player prefab chosen by the "PlayerID" pref at one of the first four spawn points,
 * picked at random.
 */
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
        int playerID = PlayerPrefs.GetInt("PlayerID");
        // The int overload of Range excludes 4, so it picks indices 0 to 3. SpawnPoints needs at
        // least four entries.
        Transform spawnPoint = SpawnPoints[Random.Range(0, 4)];
        x = spawnPoint.position.x;
        y = spawnPoint.position.y;
        z = spawnPoint.position.z;
        Object.Instantiate(Player[playerID], new Vector3(x, y, z), Quaternion.identity);
    }
}
