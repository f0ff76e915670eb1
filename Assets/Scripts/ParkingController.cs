/*
 * Completes the level once the player's vehicle has stayed inside this trigger for about five
 * seconds, filling the shared Parking image to show progress. Leaving the trigger hides the image
 * and resets the timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParkingController : MonoBehaviour
{
    float value, maxValue = 1;
    bool TimeStarted;
    float TimeValue;
    [HideInInspector]
    public GamePlayController gpController;

    // Start is called before the first frame update
    void Start()
    {
        gpController = FindObjectOfType<GamePlayController>();
        gpController.Parking.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        ParkingCheck();
    }

    void OnTriggerEnter(Collider other)
    {
        // Only objects tagged Player count, and RccCarController gives that tag to the selected
        // vehicle.
        if (other.gameObject.CompareTag("Player"))
        {
            gpController.Parking.SetActive(true);
            StartTimer();
        }
    }

    void ParkingCheck()
    {
        if (TimeStarted)
        {
            TimeValue += Time.deltaTime;
            // Lerp clamps its factor to 1, so the fill grows by 0.2 per second of scaled time: 0.5
            // after 2.5 s, reaching 1 at 5 s.
            value = Mathf.Lerp(0, maxValue, 0.2f * TimeValue);
            gpController.Parking.GetComponent<Image>().fillAmount = value;
            if (value >= maxValue)
            {
                gpController.Parking.SetActive(false);
                ResetTimer();
                LevelComplete();
            }
        }
    }

    void LevelComplete()
    {
        gpController.LevelComplete();
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            gpController.Parking.SetActive(false);
            ResetTimer();
        }
    }

    void ResetTimer()
    {
        TimeStarted = false;
        TimeValue = 0;
    }

    void StartTimer()
    {
        TimeStarted = true;
        TimeValue = 0;
    }
}
