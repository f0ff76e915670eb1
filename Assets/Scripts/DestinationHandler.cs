using UnityEngine;

/// <summary>
/// Runs passenger drop-off, the twin of PickHandler. Characters and OutPositions are paired by
/// index. MoveCharacter moves each passenger marked isPassengerDrop back under its ParentDrop and
/// then calls DoorClose.
/// </summary>
public class DestinationHandler : MonoBehaviour
{
    public Animator[] Doors;
    public GameObject[] OutPositions;
    public GameObject[] Characters;
    public bool isDoorClosed;
    [HideInInspector]
    public GamePlayController gpController;

    public GameObject AnimCamera;

    public int count;

    private void Awake()
    {
        gpController = FindObjectOfType<GamePlayController>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            gpController.EnableOrDisableVehicleControls(false);
            AnimCamera.SetActive(true);
            DoorOpen();
        }
    }

    public void DoorOpen()
    {
        for (int i = 0; i < Doors.Length; i++)
        {
            Doors[i].SetBool("DoorOpen", true);
            Doors[i].SetBool("DoorClose", false);
        }
        // Passengers start walking out 2 seconds after the doors start opening.
        Invoke("MoveCharacters", 2);
    }

    public void MoveCharacters()
    {
        for (int i = 0; i < Characters.Length; i++)
        {
            Characters[i].GetComponent<MoveCharacter>().DestinationPosition = OutPositions[i].transform;
            Characters[i].GetComponent<NavMeshAgent>().enabled = true;
        }
    }

    public void DoorClose()
    {
        // The doors close once every character is back under its ParentDrop.
        count = 0;
        for (int i = 0; i < Characters.Length; i++)
        {
            if (Characters[i].transform.parent == Characters[i].GetComponent<MoveCharacter>().ParentDrop.transform)
            {
                count++;
            }
        }
        if (count == Characters.Length)
        {
            for (int i = 0; i < Doors.Length; i++)
            {
                Doors[i].SetBool("DoorClose", true);
                Doors[i].SetBool("DoorOpen", false);
            }
            isDoorClosed = true;
            Invoke("AnimationComplete", 3f);
        }
    }

    public void AnimationComplete()
    {
        if (isDoorClosed)
        {
            isDoorClosed = false;
            gpController.EnableOrDisableVehicleControls(true);
            AnimCamera.SetActive(false);
        }
    }
}
