/*
 * Runs the passenger pick-up sequence. Start takes control away from the player, shows AnimCamera
 * and gives each character its seat target. DoorOpen opens every door and, two seconds later, lets
 * the characters walk; each boarding MoveCharacter then calls DoorClose. When every character is
 * parented to the level's vehicle, the doors close and control is handed back three seconds later.
 */
using UnityEngine;

public class PickHandler : MonoBehaviour
{
    public Animator[] Doors;
    public GameObject[] InPositions;
    public GameObject[] Characters;
    public bool isDoorClosed;
    [HideInInspector]
    public GamePlayController gpController;

    public GameObject AnimCamera;

    public int count;



    private void Awake()
    {
        if (!gpController)
        {
            gpController = FindObjectOfType<GamePlayController>();
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("passenger pick handler ...");
        gpController.EnableOrDisableVehicleControls(false);
        AnimCamera.SetActive(true);
        PassengersPosition();
    }

    void PassengersPosition()
    {
        // Characters[i] gets InPositions[i], so Characters must have at least as many entries as
        // InPositions.
        for (int i = 0; i < InPositions.Length; i++)
        {
            Characters[i].GetComponent<MoveCharacter>().DestinationPosition = InPositions[i].transform;
        }
    }

    public void DoorOpen()
    {
        for (int i = 0; i < Doors.Length; i++)
        {
            Doors[i].SetBool("DoorOpen", true);
            Doors[i].SetBool("DoorClose", false);
        }
        // Invoke looks the method up by its name string, so renaming MoveCharacters breaks this
        // delayed call.
        Invoke("MoveCharacters", 2);
    }

    public void MoveCharacters()
    {
        for (int i = 0; i < Characters.Length; i++)
        {
            Characters[i].GetComponent<UnityEngine.NavMeshAgent>().enabled = true;
        }
    }

    public void StopCharacters()
    {
        for (int i = 0; i < Characters.Length; i++)
        {
            Characters[i].GetComponent<UnityEngine.NavMeshAgent>().enabled = false;
            Characters[i].GetComponent<MoveCharacter>().isPassengerDrop = true;
        }
    }

    public void DoorClose()
    {
        // Recounted from scratch on each call, so the doors close only on the call where the last
        // character has boarded.
        count = 0;
        for (int i = 0; i < Characters.Length; i++)
        {
            if (Characters[i].transform.parent == gpController.levels[gpController.currentLevel].Vehicle.transform)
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
        // Stopping the agents also marks each character for drop, which MoveCharacter checks at
        // the destination.
        if (isDoorClosed)
        {
            isDoorClosed = false;
            gpController.BlackOut.SetActive(true);
            StopCharacters();
            gpController.EnableOrDisableVehicleControls(true);
            AnimCamera.SetActive(false);
        } 
    }
}
