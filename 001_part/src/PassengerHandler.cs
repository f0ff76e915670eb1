using UnityEngine;

/// <summary>
/// Drop-off count and flag, set by PassengerDrop and read by DoorOpening.
/// </summary>
public class PassengerHandler : MonoBehaviour
{
    public static int Pcount;
    public static bool PFlag;
}
