using UnityEngine;

/// <summary>
/// On a fire-fighting vehicle: its nozzle camera and hose particles, which GamePlayController
/// switches.
/// </summary>
public class FireExtinguisherControls : MonoBehaviour
{
    public GameObject Cam;
    public GameObject WaterHoseParticles;

    public void SprayWater()
    {
        WaterHoseParticles.SetActive(true);
    }
}
