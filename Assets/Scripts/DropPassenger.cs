/*
 * Handles a drop-off. While the car animator is in DoorRemainOpen, every passenger animator gets
 * DoorOpen on each frame. A collider tagged Passenger entering the trigger adds 300 coins and
 * closes the car door. A raised PassengerDrop.resetPositions moves the listed passenger objects to
 * the target pose once.
 */
using UnityEngine;

public class DropPassenger : MonoBehaviour
{

    public Animator[] Passengers;
    public Animator Car;

    public GameObject[] PassengersPosition;
    public GameObject targetPosition;

    void Start()
    {
        
    }
    
    void Update()
    {
        if(Car.GetCurrentAnimatorStateInfo(0).IsName("DoorRemainOpen"))
        {
            for (int i = 0; i < Passengers.Length; i++)
            {

                Passengers[i].SetBool("DoorOpen", true);

            }
        }

        if (PassengerDrop.resetPositions)
        {
            for (int i = 0; i < PassengersPosition.Length; i++)
            {
                Debug.Log("Getting targeted positions");
                PassengersPosition[i].transform.position = targetPosition.transform.position;
                PassengersPosition[i].transform.rotation = targetPosition.transform.rotation;
            }

            // Consuming the flag stops the move from repeating each frame.
            PassengerDrop.resetPositions = false;
        }
    }

    private void OnTriggerEnter(Collider col)
    {


        if (col.gameObject.CompareTag("Passenger"))
        {
            MoneyHandler.coinsAdd = 300;
            // The balance is increased here directly, and coinsAdd records the same 300.
            MoneyHandler.coins = MoneyHandler.coins + 300;
            MoneyHandler.coinsReset = true;
            Debug.Log("Man collided with cube");
            Car.SetBool("DoorClosed", true);
        }
    }
}
