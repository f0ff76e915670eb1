/*
 * Runs a refuelling stop. A Player entering the trigger shows a fill image and starts a timer, and
 * leaving resets it. After five seconds inside, the screen blacks out, and half a second later
 * GasStation charges 70 coins and swaps two object sets. When the filling bar animator reaches
 * Finished, the bar hides, TaskImagesHandler.TaskFlag is set and the sets swap back.
 */
using UnityEngine;
using UnityEngine.UI;

public class GasFilling : MonoBehaviour
{
    public GameObject ParkingController = null;
    public GameObject BlackOut;

    private float maxValue = 1.0f;

    private float value;
    private bool TimeStarted;
    private float TimeValue;


	public GameObject[] inactiveObjects;
	public GameObject [] activeObjects;

	public GameObject bar;
	public Animator fillingBar;

		// Use this for initialization
		void Start ()
		{
		ParkingController.SetActive (false);
		}
	
		// Update is called once per frame
		void Update ()
		{
		ParkingCheck ();
	// This is checked every frame, so the swap is reapplied for as long as the animator stays in
	// Finished.
	if (fillingBar.GetCurrentAnimatorStateInfo (0).IsName("Finished")) {
		Debug.Log ("Filling bar activated at car wash");
		bar.SetActive (false);
		TaskImagesHandler.TaskFlag = true;


		for (int i = 0; i < inactiveObjects.Length; i++) {
			inactiveObjects [i].SetActive (true);
		}
		for (int i = 0; i < activeObjects.Length; i++) {
			activeObjects [i].SetActive (false);
		}
	}
		}

	private void OnTriggerEnter(Collider other){

		if (other.gameObject.CompareTag ("Player")) {
			ParkingController.SetActive (true);
			StartTimer ();
		}
	}

    private void ParkingCheck()
    {
        if (TimeStarted)
        {
            TimeValue = TimeValue + Time.deltaTime;

            // Lerp clamps t to 0..1, so with the 0.2 factor the value reaches 1 after 5 seconds;
            // at 2.5 s it is 0.5.
            value = Mathf.Lerp(0.0f, maxValue, 0.2f * TimeValue);

            ParkingController.GetComponent<Image>().fillAmount = value;

            if (value >= maxValue)
            {

                ParkingController.SetActive(false);

                // Resetting here stops the timer, so the blackout starts only once per completed
                // fill.
                ResetTimer();

                BlackOutController();
            }
        }
    }

    void BlackOutController()
    {
        BlackOut.SetActive(true);
        // GasStation is called by name, so renaming it silently stops the delayed call.
        Invoke("GasStation", 0.5f);
    }

    /// <summary>
    /// Any collider leaving, not only the player, hides the image and restarts the count from zero.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        ParkingController.SetActive(false);
        ResetTimer();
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

	public void GasStation(){
        BlackOut.SetActive(false);
        bar.SetActive (true);
        MoneyHandler.coinsSub = 70;
        MoneyHandler.coins = MoneyHandler.coins - 70;
        MoneyHandler.coinsMinus = true;
        for (int i = 0; i < inactiveObjects.Length; i++) {
			inactiveObjects [i].SetActive (false);
		}
		for (int i = 0; i < activeObjects.Length; i++) {
			activeObjects [i].SetActive (true);
		}
	}
}
