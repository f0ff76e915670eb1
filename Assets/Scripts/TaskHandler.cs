/*
 * Drives the level's task panels. Two seconds after start it hides the intro panels, shows the
 * help panels and writes the objective for the stored SelectedLevel into PickText; with FreeMode 1
 * it switches to the car controls and a fixed message instead. Each frame, Update sets the exit
 * and help buttons from the Exit flags of the BG and TaskAnimBG animators, and the four public
 * button handlers flip those flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaskHandler : MonoBehaviour
{
    public Animator BG;
    public Animator TaskAnimBG;
    public GameObject Map;
    public Text HelpText;
    public Text FreeModeHelpText;
    public Text PickText;
    public Text ObjectiveText;

    public GameObject TaskHandlerAnim;
    public GameObject TaskHandlerAnimImages;
    public GameObject CloseBtn;
    public GameObject exitBtn;
    public GameObject Helpbtn;
    public GameObject TaskAnimExitBtn;
    public GameObject TaskAnimHelpbtn;
    public GameObject HelpController;
    public GameObject Objective;
    public GameObject HelpAnimController;
    public GameObject helpController;

    public GameObject carControls;
    public GameObject jetControls;
    public GameObject rccCarChange;


    /// <summary>
    /// Read once in Start from PlayerPrefs; 0 when the key is missing.
    /// </summary>
    int LevelNo;
    // Use this for initialization
    void Start()
    {
        LevelNo = PlayerPrefs.GetInt("SelectedLevel");
        // Invoke cannot pass arguments, so the level goes through the field and the helpTexts
        // wrapper.
        Invoke("helpTexts", 2f);

        // Free mode is applied at once, and the delayed objective text keeps its message.
        if (PlayerPrefs.GetInt("FreeMode") == 1)
        {
            GoToFreeMode();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so the two animator flags decide button visibility: either panel
        // having Exit set hides both exit buttons and shows both help buttons.
        if (BG.GetBool("Exit") || TaskAnimBG.GetBool("Exit"))
        {

            TaskAnimExitBtn.SetActive(false);
            exitBtn.SetActive(false);
            Helpbtn.SetActive(true);
            TaskAnimHelpbtn.SetActive(true);
        }

        else
        {

            TaskAnimExitBtn.SetActive(true);
            exitBtn.SetActive(true);
            Helpbtn.SetActive(false);
            TaskAnimHelpbtn.SetActive(false);

        }
    }



    void GoToFreeMode()
    {
        // SendMessage calls SelectingVehicle with 0 on the components of rccCarChange.
        rccCarChange.SendMessage("SelectingVehicle", 0);
      
        carControls.SetActive(true);
        jetControls.SetActive(false);
        Map.SetActive(false);
        PickText.text = "Enjoy Driving In The City.";
        Debug.Log("free Mode");
    }

    void helpTexts()
    {
        HelpTexts(LevelNo);
    }
    /// <summary>
    /// Only levels 0 to 8 set text, outside free mode. Any other value leaves PickText as it was.
    /// </summary>
    void HelpTexts(int levelNo)
    {
        // The panel switch runs before the free mode check, so free mode gets it too; only the
        // objective text is skipped.
        HelpAnimController.SetActive(true);
        helpController.SetActive(true);
        HelpController.SetActive(false);
        Objective.SetActive(false);
        TaskHandlerAnim.SetActive(false);
        TaskHandlerAnimImages.SetActive(false);

        if (PlayerPrefs.GetInt("FreeMode") == 1)
        {
            return;
        }

        // These are separate ifs on distinct values, so at most one sets the text; levels 2 and 3,
        // and 7 and 8, share a message.
        if (levelNo == 0)
        {

            PickText.text = "Carefully Load Car To The Trailer.";



        }

        if (levelNo == 1)
        {

            PickText.text = "Drive Trailer Truck And Take It To The Police HeadQuarter.";
        }


        if (levelNo == 2)
        {


            PickText.text = "Unload Car And Go To The Specific Point Inside Cargo Area.";
        }


        if (levelNo == 3)
        {


            PickText.text = "Unload Car And Go To The Specific Point Inside Cargo Area.";
        }


        if (levelNo == 4)
        {

            PickText.text = "Helicopter Has Arrived. Drive Car To The Destination Inside The Heli. Be Careful !!!";
        }

        if (levelNo == 5)
        {

            PickText.text = "Drive Car To The Destination Inside The Heli. Be Careful !!!";
        }


        if (levelNo == 6)
        {

            PickText.text = "Its Time To Fly The Heli To The Destination. Lets Move !!!";
        }


        if (levelNo == 7)
        {

            PickText.text = "Unload Car And Go To The Garage.";
        }

        if (levelNo == 8)
        {


            PickText.text = "Unload Car And Go To The Garage.";
        }







    }

    /// <summary>
    /// Update repeats these button changes on the next frame from the Exit flags, so the animator
    /// bools decide what stays shown.
    /// </summary>
    public void CloseButton()
    {
        BG.SetBool("Exit", true);
        BG.SetBool("Help", false);
        exitBtn.SetActive(false);
        Helpbtn.SetActive(true);
    }
    /// <summary>
    /// If TaskAnimBG still has Exit set, Update hides exitBtn again on the next frame.
    /// </summary>
    public void HelpBtn()
    {
        BG.SetBool("Help", true);
        BG.SetBool("Exit", false);
        Helpbtn.SetActive(false);
        exitBtn.SetActive(true);
    }

    /// <summary>
    /// Sets TaskAnimBG Exit, which Update reads alongside BG's to hide both exit buttons.
    /// </summary>
    public void TaskAnimCloseButton()
    {
        TaskAnimBG.SetBool("Exit", true);
        TaskAnimBG.SetBool("Help", false);
        TaskAnimExitBtn.SetActive(false);
        TaskAnimHelpbtn.SetActive(true);
    }
    public void TaskAnimHelpBtn()
    {
        TaskAnimBG.SetBool("Help", true);
        TaskAnimBG.SetBool("Exit", false);
        TaskAnimHelpbtn.SetActive(false);
        TaskAnimExitBtn.SetActive(true);
    }
}
