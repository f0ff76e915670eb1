/*
 * Switches between two steering modes on the RCC_CarControllerV3 of the same GameObject by
 * flipping its underSteering flag and swapping the button sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class TruckControlSwich : MonoBehaviour {

	RCC_CarControllerV3 mTruckController;
    public Image switchBTN;
    public Sprite steeringWheel;
    public Sprite arrowBTN;

    /// <summary>
    /// Starts true, so the first press sets underSteering false and shows the steeringWheel sprite.
    /// </summary>
    bool isSteering = true;

	// Use this for initialization
	void Start ()
	{
		mTruckController = transform.GetComponent<RCC_CarControllerV3> ();

	}
	
	public void changeController()
    {
        if (isSteering)
        {
            // The sprite still swaps when no controller is present.
            if (mTruckController)
            {
                mTruckController.underSteering = false;
            }
            isSteering = false;

            switchBTN.sprite = steeringWheel;
        }
        else if (!isSteering)
        {
            if (mTruckController)
            {
                mTruckController.underSteering = true;
            }
            isSteering = true;

            switchBTN.sprite = arrowBTN;
        }
    }


	// Update is called once per frame
	void Update () {
	
	}
}
