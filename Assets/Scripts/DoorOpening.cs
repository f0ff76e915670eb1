/*
 * Drives a passenger pickup. A collider tagged Passenger entering the trigger sets OpenDoor on
 * every passenger animator. Each frame, the door animator follows the passengers' states: it opens
 * while any passenger is in doorOpen and closes once any is sitting. When
 * PickPassenger.resetPositions is raised and PassengerHandler.Pcount is at least 7, the listed
 * objects move to the target pose, OpenDoor is cleared, and the shared flag is consumed.
 */
using UnityEngine;

public class DoorOpening : MonoBehaviour
{

    public Animator door;
    public Animator[] Passengers;
    public GameObject[] PassengersPosition;
    public GameObject targetPosition;
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider col)
    {

        
        if (col.gameObject.CompareTag("Passenger"))
        {
            Debug.Log("Man collided with cube");
            for (int i = 0; i < Passengers.Length; i++)
            {
                Passengers[i].SetBool("OpenDoor", true);
            }

        }
    }

    
    void Update()
    {


        for (int i = 0; i < Passengers.Length; i++)
        {

            // Each passenger's state is checked separately, so a single passenger in either state
            // is enough to set that door flag.
            if (Passengers[i].GetCurrentAnimatorStateInfo(0).IsName("doorOpen"))
            {

                door.SetBool("doorOpen", true);
            }
            if (Passengers[i].GetCurrentAnimatorStateInfo(0).IsName("sitting"))
            {

                door.SetBool("doorClosed", true);
            }
        }

        if (PickPassenger.resetPositions && PassengerHandler.Pcount >= 7)
        {
            for (int i = 0; i < PassengersPosition.Length; i++)
            {
                Debug.Log("Getting targeted positions");
                PassengersPosition[i].transform.position = targetPosition.transform.position;
                PassengersPosition[i].transform.rotation = targetPosition.transform.rotation;
            }

            for (int j = 0; j < Passengers.Length; j++)
            {
                Passengers[j].SetBool("OpenDoor", false);
            }

            // Consuming the shared flag makes the reset run once per raise instead of every frame.
            PickPassenger.resetPositions = false;
        }
    }
}
