using UnityEngine;

/// <summary>
/// LevelOneParking enables this on its own object once the player has stood 5 s at the taxi stand.
/// </summary>
public class PickPassenger : MonoBehaviour
{
    public static bool IsPassengerPicked;
    // Asks DoorOpening to reset the passenger markers; DoorOpening clears it.
    public static bool resetPositions;

    void OnEnable()
    {
        IsPassengerPicked = true;
        resetPositions = true;
    }
}
