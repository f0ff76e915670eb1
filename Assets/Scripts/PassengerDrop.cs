/*
 * Runs a drop-off zone for a carried passenger. When the Player enters the trigger while
 * PickPassenger.IsPassengerPicked is set, ParkingController is shown and a timer starts.
 * ParkingCheck then fills its Image each frame, and when it is full a half-second blackout runs
 * before DropYourPassenger swaps two object sets and clears the picked flag. Leaving the trigger
 * cancels the fill. When the Car animator reaches Finished, Update swaps the sets back and counts
 * the drop in PassengerHandler.
 */
using UnityEngine;
using UnityEngine.UI;


public class PassengerDrop : MonoBehaviour
{
    public GameObject ParkingController;
    public GameObject BlackOut;


    public float maxValue = 1f;
    public float value;
    public bool TimeStarted;
    public float TimeValue;

    public Animator Car;
    public GameObject[] inactiveObjects;
    public GameObject[] activeObjects;
    /// <summary>
    /// Cleared in Start and set once the Car animator reaches Finished; this class never clears it
    /// after that.
    /// </summary>
    public static bool resetPositions;

    /// <summary>
    /// Copied from PickPassenger.IsPassengerPicked each frame; nothing in this class reads it.
    /// </summary>
    public bool DummyPickPassenger;
    // Use this for initialization
    void Start()
    {
        ParkingController.SetActive(false);
        resetPositions = false;
    }

    // Update is called once per frame
    void Update()
    {
        DummyPickPassenger = PickPassenger.IsPassengerPicked;

        ParkingCheck();
        // While the car animator is in Finished, the object sets swapped in DropYourPassenger are
        // restored. The drop is counted on the first such frame only: PFlag stays set until the
        // next drop clears it.
        if (Car.GetCurrentAnimatorStateInfo(0).IsName("Finished"))
        {
            resetPositions = true;
            for (int i = 0; i < inactiveObjects.Length; i++)
            {

                inactiveObjects[i].SetActive(true);
            }

            for (int i = 0; i < activeObjects.Length; i++)
            {

                activeObjects[i].SetActive(false);
            }
            if (!PassengerHandler.PFlag)
            {
                PassengerHandler.PFlag = true;
                PassengerHandler.Pcount++;
            }
        }

    }





    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("Player") && PickPassenger.IsPassengerPicked)
        {

            ParkingController.SetActive(true);
            StartTimer();


        }





    }

    void ParkingCheck()
    {
        if (TimeStarted && PickPassenger.IsPassengerPicked)
        {
            TimeValue += Time.deltaTime;
            // Lerp clamps its t to 0..1, so the fill reaches maxValue after five seconds in the
            // zone: at TimeValue 2.5, t is 0.5 and value is 0.5 for maxValue 1.
            value = Mathf.Lerp(0, maxValue, 0.2f * TimeValue);
            ParkingController.GetComponent<Image>().fillAmount = value;
            if (value >= maxValue)
            {
                ParkingController.SetActive(false);
                ResetTimer();
                BlackOutController();

            }
        }
    }

    /// <summary>
    /// Any collider leaving, not only the Player, hides the indicator and zeroes the timer.
    /// </summary>
    void OnTriggerExit(Collider other)
    {


        ParkingController.SetActive(false);

        ResetTimer();

    }





    void ResetTimer()
    {
        TimeStarted = false;
        TimeValue = 0f;

    }

    void StartTimer()
    {
        TimeStarted = true;
        TimeValue = 0f;
    }


    void BlackOutController()
    {
        BlackOut.SetActive(true);
        // DropYourPassenger checks the picked flag again, since it may change during the
        // half-second delay.
        Invoke("DropYourPassenger", 0.5f);
    }


    void DropYourPassenger()
    {

        BlackOut.SetActive(false);

        if (PickPassenger.IsPassengerPicked)
        {
            for (int i = 0; i < inactiveObjects.Length; i++)
            {

                inactiveObjects[i].SetActive(false);
            }

            for (int i = 0; i < activeObjects.Length; i++)
            {

                activeObjects[i].SetActive(true);
            }
            PickPassenger.IsPassengerPicked = false;
            PassengerHandler.PFlag = false;
        }
    }
}
