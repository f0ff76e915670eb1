/*
 * Times a parking stop. Any collider entering the trigger shows the gPController fill image and
 * starts a timer, and leaving hides it and resets. After five seconds inside, the PickPassenger
 * component on this same object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelOneParking : MonoBehaviour
{
    public GameObject gPController = null;
	public PickPassenger PickScript;

    private float maxValue = 1.0f;

    private float value;
    private bool TimeStarted;
    private float TimeValue;



    // Use this for initialization
    void Start()
    {
        gPController.SetActive(false);
    }

    void OnTriggerEnter(Collider other)
    {
       
            gPController.SetActive(true);
            StartTimer();

    }

    private void ParkingCheck()
    {
        if (TimeStarted)
        {
            TimeValue = TimeValue + Time.deltaTime;

            // At 0.2 per second the fill is complete after 5 seconds.
            value = Mathf.Lerp(0.0f, maxValue, 0.2f * TimeValue);

            gPController.GetComponent<Image>().fillAmount = value;

            if (value >= maxValue)
            {

                gPController.SetActive(false);

                ResetTimer();

				// The component is looked up on this object rather than through the PickScript
				// field, so PickPassenger must sit on the same GameObject.
				gameObject.GetComponent<PickPassenger> ().enabled = true;

            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        gPController.SetActive(false);
        ResetTimer();
    }

    void Update()
    {
        ParkingCheck();
    }

    void ResetTimer()
    {
        TimeStarted = false;
        TimeValue = 0.0f;
    }

    void StartTimer()
    {
        TimeStarted = true;
        TimeValue = 0.0f;
    }


}
