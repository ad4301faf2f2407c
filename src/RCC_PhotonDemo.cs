/*
 * On start, spawns the selected vehicle over the network with Photon, at the current controllable
 * car's spot or else at the spawn point. Spawn finds every car controller in the scene and takes
 * the pose of the first one with canControl set. It then removes each controllable car with
 * PhotonNetwork.Destroy, instantiates the chosen prefab from the PhotonVehicles resource path by
 * its name, and passes it to the RCC camera if one exists. InitBehavior writes the chosen behavior
 * type into the shared RCC settings and then reloads the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


[AddComponentMenu("BoneCracker Games/Realistic Car Controller/Photon/Demo Manager")]
public class RCC_PhotonDemo : MonoBehaviour{

    //	Selectable Vehicles.
    public RCC_CarControllerV3[] selectableVehicles;
    public int selectedCarIndex = 0;
    public int selectedBehaviorIndex = 0;
    public Transform spawnPoint;

    public void SelectVehicle(int index)
    {
       
        selectedCarIndex = 0;



    }





    void Start() {
        selectedCarIndex = 0;
        ss();
    }

    public void ss()
    {

        Spawn();
    }



    public void Spawn()
    {

        //	Getting all cars in the scene.
        RCC_CarControllerV3[] cars = FindObjectsOfType<RCC_CarControllerV3>();

        // A default Vector3 is zero, and that value is used below as the "no car found" marker.
        Vector3 position = new Vector3();
        Quaternion rotation = new Quaternion();

        //	If there's at least one controllable car in the scene, take its position and rotation.
        if (cars != null && cars.Length > 0)
        {
            foreach (RCC_CarControllerV3 car in cars)
            {
                if (car.canControl)
                {
                    position = car.transform.position;
                    rotation = car.transform.rotation;
                    break;
                }
            }
        }

        //	If no position was taken, assign position and rotation by spawn point.
        if (position == Vector3.zero)
        {
            // Because zero means "not found", a controllable car standing exactly at the world
            // origin also falls back to the spawn point.
            position = spawnPoint.position;
            rotation = spawnPoint.rotation;

        }

        // Clearing the quaternion's x and z components keeps only its y and w parts, which leaves
        // a turn about the vertical axis.
        rotation.x = 0;
        rotation.z = 0;


        //	Removing all previous controllable cars.
        for (int i = 0; i < cars.Length; i++)
        {
            // The array was gathered before instantiation, so the car about to be spawned is never
            // among those destroyed here.
            if (cars[i].canControl)
            {
                PhotonNetwork.Destroy(cars[i].gameObject);
            }

        }

        //	Instantiating selected vehicle.
        GameObject playerCar = PhotonNetwork.Instantiate("PhotonVehicles/" + selectableVehicles[selectedCarIndex].gameObject.name, position + Vector3.up, rotation, 0);
        // Marking the new car controllable makes it the car that the next Spawn call positions
        // from and destroys.
        playerCar.GetComponent<RCC_CarControllerV3>().canControl = true;

        //	Setting Third Person Camera.
        if (FindObjectOfType<RCC_Camera>())
            FindObjectOfType<RCC_Camera>().SetPlayerCar(playerCar);

    }
    public void SelectBehavior(int index)
    {
        selectedBehaviorIndex = 0;
    }

    public void InitBehavior()
    {

        // Indices 0 to 5 map to the six behavior types. Any other value changes nothing and does
        // not reload the scene.
        switch (selectedBehaviorIndex)
        {
            case 0:
                RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Simulator;
                RestartScene();
                break;
            case 1:
                RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Racing;
                RestartScene();
                break;
            case 2:
                RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.SemiArcade;
                RestartScene();
                break;
            case 3:
                RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Drift;
                RestartScene();
                break;
            case 4:
                RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Fun;
                RestartScene();
                break;
            case 5:
                RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Custom;
                RestartScene();
                break;

        }

    }

    public void RestartScene()
    {

        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

    }

    public void Quit()
    {

        Application.Quit();

    }


}
