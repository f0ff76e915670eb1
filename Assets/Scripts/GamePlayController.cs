/*
 * Runs one gameplay scene for the level index saved under "SelectedLevel". Awake shows only that
 * level's items and opens the objective panel with time nearly frozen. Start then hides every
 * vehicle, control set and camera, and AssignValuesToLevels places the level's vehicle and turns
 * back on only the helicopter or RCC set that the level's flags select. Other scripts reach
 * levels, currentLevel, BlackOut and Parking through FindObjectOfType, and the screen buttons pass
 * straight to GameplayScreensHandler. AssignValuesToLevels indexes levels by currentLevel, so it
 * relies on Awake having run first.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LevelInfo
{
    public GameObject LevelItems;
    public GameObject Vehicle;
    public bool isPassengerHelicopter;
    public bool isRccVehicle;
    public Transform StartPosition;
    public string HelpText;
    public string ObjectiveText;
}

public class GamePlayController : MonoBehaviour
{
    [HideInInspector]
    public GameplayScreensHandler gpScreens;

    /// <summary>
    /// Indexed by currentLevel. The saved level index must lie within this array, or
    /// AssignValuesToLevels and every controls method throw.
    /// </summary>
    public LevelInfo[] levels;

    public Toggle RccControlSwitch;

    public GameObject RccControls;
    public GameObject RccCamera;
    public GameObject RccVehicles;
    public GameObject PassengerHelicopter;
    public GameObject PassengerHelicopterControls;
    public GameObject PassengerHelicopterCamera;
    public GameObject Map;
    public GameObject BlackOut;
    public GameObject Parking;
    public int currentLevel;
    public RccCarController RccCarChangeHandler;

    public GameObject ObjectiveController;
    public Text HelpText;
    public Text ObjectiveText;

    //For fire Extinguisher
    public GameObject FireExtinguisherControls;
    public GameObject WaterSprayBtn;
    public GameObject FireBar;
    public Sprite TruckControls, HelicopterControls, NozzleControls;
    public GameObject ControlsSwitchBtn;


    [HideInInspector]
    public FirstTimeHelp help;

    private void Awake()
    {
        // GetInt returns 0 when no level was saved, so the first entry is used by default.
        currentLevel = PlayerPrefs.GetInt("SelectedLevel");
        gpScreens = FindObjectOfType<GameplayScreensHandler>();
        help = FindObjectOfType<FirstTimeHelp>();
        InitializeLevels();
        DisplayObjective();
    }

    // Start is called before the first frame update
    void Start()
    {
        // Everything starts hidden so that AssignValuesToLevels can turn on only the set that
        // matches the current level's flags.
        FireBar.SetActive(false);
        FireExtinguisherControls.SetActive(false);
        WaterSprayBtn.SetActive(false);
        PassengerHelicopterControls.SetActive(false);
        PassengerHelicopterCamera.SetActive(false);
        RccControls.SetActive(false);
        RccCamera.SetActive(false);
        PassengerHelicopter.SetActive(false);
        RccVehicles.SetActive(false);
        AssignValuesToLevels();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void InitializeLevels()
    {
        for (int i = 0; i < levels.Length; i++)
        {
            // Exactly one level's item root stays active. If currentLevel is outside the array,
            // all of them are hidden.
            if (i == currentLevel)
            {
                levels[i].LevelItems.SetActive(true);
            }
            else
            {
                levels[i].LevelItems.SetActive(false);
            }
        }
    }

    void DisplayObjective()
    {
        BlackOut.SetActive(false);
        ObjectiveController.SetActive(true);
        // A tiny but nonzero scale keeps the scene almost frozen while the objective panel is
        // shown; ObjectiveOkButtonClick sets it back to 1.
        Time.timeScale = 0.0001f;
    }

    public void ObjectiveOkButtonClick()
    {
        Time.timeScale = 1;
        BlackOut.SetActive(true);
        ObjectiveController.SetActive(false);
    }

    void AssignValuesToLevels()
    {
        // The vehicle is moved to the level's start transform here, and RCC levels are moved there
        // again by SelectingVehicle.
        levels[currentLevel].Vehicle.transform.position = levels[currentLevel].StartPosition.position;
        levels[currentLevel].Vehicle.transform.rotation = levels[currentLevel].StartPosition.rotation;
        EnableOrDisableVehicleControls(true);

        //assign text to Help and Objective
        HelpText.text = levels[currentLevel].HelpText;
        ObjectiveText.text = levels[currentLevel].ObjectiveText;

        //Check for Helicopter or RccVehicle
        if (levels[currentLevel].isPassengerHelicopter)
        {
            PassengerHelicopter.SetActive(true);
            // The map camera is Map's first child and follows the helicopter. For RCC levels,
            // RccCarController retargets its own mapController instead.
            Map.transform.GetChild(0).GetComponent<SmoothFollow>().target = PassengerHelicopter.transform;
        }
        else if (levels[currentLevel].isRccVehicle)
        {
            RccVehicles.SetActive(true);
            RccCarChangeHandler.SelectingVehicle(levels[currentLevel].Vehicle);
        }
    }

    /// <summary>
    /// PickHandler calls this with false while its boarding animation plays and with true
    /// afterwards. Map is shown or hidden together with either control set.
    /// </summary>
    public void EnableOrDisableVehicleControls(bool value)
    {
        //check for Helicopter or RCC vehicle and enable or disable their controls
        if (levels[currentLevel].isPassengerHelicopter)
        {
            PassengerHelicopterControls.SetActive(value);
            PassengerHelicopterCamera.SetActive(value);
            Map.SetActive(value);
        }
        else if (levels[currentLevel].isRccVehicle)
        {
            RccControls.SetActive(value);
            RccCamera.SetActive(value);
            Map.SetActive(value);
        }
    }

    public void SwitchRccControls()
    {
        // A toggle that is on turns steering-wheel steering off, and a toggle that is off turns it
        // on.
        if (RccControlSwitch.isOn)
        {
            RCC_Settings.instance.useSteeringWheelForSteering = false;
        }
        else
        {
            RCC_Settings.instance.useSteeringWheelForSteering = true;
        }
    }

    //For Fire Extinguisher Controls
    public void FireExtinguisherControlsSettingBtnPressed()
    {
        // A stored 0 means the help was never marked as seen, so it opens on this press; the mode
        // switch below still runs either way.
        if (PlayerPrefs.GetInt("FirstTimeHelp") == 0)
        {
            Debug.Log("First time help Enable");
            help.HelpController();
        }
        // Toggles between driving and spraying. Helicopters keep their flight controls and only
        // show or hide the spray button and fire bar. Other vehicles swap the RCC controls and
        // camera for the nozzle panel and the vehicle's own FireExtinguisherControls camera.
        if (levels[currentLevel].isPassengerHelicopter)
        {
            if (WaterSprayBtn.activeSelf)
            {
                WaterSprayBtn.SetActive(false);
                FireBar.SetActive(false);
                ControlsSwitchBtn.GetComponent<Image>().sprite = NozzleControls;
            }
            else
            {
                WaterSprayBtn.SetActive(true);
                FireBar.SetActive(true);
                ControlsSwitchBtn.GetComponent<Image>().sprite = HelicopterControls;
            }
        }
        else
        {
            // The nozzle panel's activeSelf holds the current mode, and switching back to driving
            // also stops the hose particles.
            if (FireExtinguisherControls.activeSelf)
            {
                FireExtinguisherControls.SetActive(false);
                FireBar.SetActive(false);
                WaterSprayBtn.SetActive(false);
                RccControls.SetActive(true);
                RccCamera.SetActive(true);
                ControlsSwitchBtn.GetComponent<Image>().sprite = NozzleControls;
                levels[currentLevel].Vehicle.GetComponent<FireExtinguisherControls>().Cam.SetActive(false);
                levels[currentLevel].Vehicle.GetComponent<FireExtinguisherControls>().WaterHoseParticles.SetActive(false);
            }
            else
            {
                RccControls.SetActive(false);
                RccCamera.SetActive(false);
                FireBar.SetActive(true);
                ControlsSwitchBtn.GetComponent<Image>().sprite = TruckControls;
                FireExtinguisherControls.SetActive(true);
                WaterSprayBtn.SetActive(true);
                levels[currentLevel].Vehicle.GetComponent<FireExtinguisherControls>().Cam.SetActive(true);
            }
        }

    }

    public void WaterSprayBtnPressed()
    {
        // Requires the current level's vehicle to carry a FireExtinguisherControls component.
        levels[currentLevel].Vehicle.GetComponent<FireExtinguisherControls>().SprayWater();
    }

    // When Level Complete
    public void LevelComplete()
    {
        gpScreens.LevelDidCompletedNonStatic();
    }

    public void NextClick()
    {
        gpScreens.NextLevelButtonPressed();
    }

    // When Level Failed
    public void LevelFailed()
    {
        gpScreens.LevelDidFailedNonStatic();
    }

    //For Pause Screen Buttons
    public void PauseButtonPressed()
    {
        gpScreens.PauseButtonPressed();
    }

    public void ResumeButtonPressed()
    {
        gpScreens.ResumeButtonPressed();
    }

    public void RestartButtonPressed()
    {
        gpScreens.RestartButtonPressed();
    }

    public void HomeButtonPressed()
    {
        gpScreens.HomeButtonPressed();
    }
}
