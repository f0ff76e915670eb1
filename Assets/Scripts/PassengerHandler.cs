using UnityEngine;

/// <summary>
/// Drop-off count, set by PassengerDrop and read by DoorOpening, and PassengerDrop's flag that the
/// current drop is counted.
/// </summary>
public class PassengerHandler : MonoBehaviour
{
    public static int Pcount;
    public static bool PFlag;
}
