// Stand-in for the car controller package's classes the scripts use (RCC_CarControllerV3,
// RCC_Camera, RCC_CameraConfig, RCC_Settings): plain fields, no vehicle physics.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl, engineRunning, underSteering;
}

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar, _playerCar;
    public float distance = 6, height = 2;
}

public class RCC_CameraConfig : MonoBehaviour
{
    public float distance = 6, height = 2;
}

public class RCC_Settings
{
    public static RCC_Settings instance = new RCC_Settings();
    public bool useSteeringWheelForSteering;
}
