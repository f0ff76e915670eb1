/*
 * Makes one vehicle from the Vehicles list the player's car. That vehicle is shown, tagged Player,
 * placed at the level start, given control and a running engine, and made the target of the RCC
 * camera and the map follower. Every other vehicle is untagged and stopped at once, then hidden
 * half a second later by DeactivateOtherVehicles, which compares each vehicle against
 * CurrentVehicle.
 */
using UnityEngine;

public class RccCarController : MonoBehaviour
{

    public GameObject[] Vehicles;
    public GameObject rccmainCamera;

    [HideInInspector]
    public GamePlayController gpController;

    public GameObject mapController;

    public GameObject CurrentVehicle;

    private void Awake()
    {
        gpController = FindObjectOfType<GamePlayController>();
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SelectingVehicle(GameObject vehicle)
    {
        for (int i = 0; i < Vehicles.Length; i++)
        {
            // Matched by reference. A vehicle that is not in the list leaves CurrentVehicle
            // unchanged and stops every listed vehicle.
            if (Vehicles[i] == vehicle)
            {
                CurrentVehicle = Vehicles[i];
                Vehicles[i].SetActive(true);
                Vehicles[i].tag = "Player";
                Vehicles[i].transform.position = gpController.levels[gpController.currentLevel].StartPosition.position;
                Vehicles[i].transform.rotation = gpController.levels[gpController.currentLevel].StartPosition.rotation;
                Vehicles[i].GetComponent<RCC_CarControllerV3>().canControl = true;
                Vehicles[i].GetComponent<RCC_CarControllerV3>().engineRunning = true;

                rccmainCamera.GetComponent<RCC_Camera>().playerCar = Vehicles[i].transform;
                rccmainCamera.GetComponent<RCC_Camera>()._playerCar = Vehicles[i].transform;
                // Camera distance and height come from the car's RCC_CameraConfig, so each listed
                // vehicle needs one.
                rccmainCamera.GetComponent<RCC_Camera>().distance = Vehicles[i].GetComponent<RCC_CameraConfig>().distance;
                rccmainCamera.GetComponent<RCC_Camera>().height = Vehicles[i].GetComponent<RCC_CameraConfig>().height;

                mapController.GetComponent<SmoothFollow>().target = Vehicles[i].transform;
            }
            else
            {
                // One delayed call is queued per non-selected vehicle. Each call hides the same
                // set, so the repeats change nothing further.
                Invoke("DeactivateOtherVehicles", 0.5f);
                Vehicles[i].tag = "Untagged";
                Vehicles[i].GetComponent<RCC_CarControllerV3>().canControl = false;
                Vehicles[i].GetComponent<RCC_CarControllerV3>().engineRunning = false;
            }

        }
    }

    // TaskHandler's free mode sends the index of the vehicle to select.
    public void SelectingVehicle(int index)
    {
        // index must lie within Vehicles, or the array access throws.
        SelectingVehicle(Vehicles[index]);
    }

    public void DeactivateOtherVehicles()
    {
        for (int i = 0; i < Vehicles.Length; i++)
        {
            // While CurrentVehicle is still null, every vehicle is hidden.
            if (Vehicles[i] != CurrentVehicle)
            {
                Vehicles[i].SetActive(false);
            }
        }
    }
}
