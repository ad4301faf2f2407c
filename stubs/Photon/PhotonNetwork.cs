// Stand-in for PUN classic's PhotonNetwork, offline: Instantiate from Resources and Destroy.
// A game server is not rebuilt.
using UnityEngine;

public static class PhotonNetwork
{
    // Loads the prefab prefabName from Resources and instantiates it at the given pose. Logs an
    // error and returns null when Resources holds no such prefab. group is not used offline.
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group)
    {
        GameObject original = Resources.Load<GameObject>(prefabName);
        if (original == null)
        {
            Debug.LogError("Failed to Instantiate prefab: " + prefabName + ". Verify the prefab is in a Resources folder.");
            return null;
        }
        return Object.Instantiate(original, position, rotation);
    }

    public static void Destroy(GameObject targetGo)
    {
        Object.Destroy(targetGo);
    }
}
