/*
 * Six seconds after start, hides the intro and objective panels and writes the objective for the
 * stored SelectedLevel into PickText. Each frame, Update sets the exit and help buttons from the
 * Exit flags of the BG and TaskAnimBG animators. The four public button handlers set and clear
 * those flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaskHandler1 : MonoBehaviour
{
    public Animator BG;
    public Animator TaskAnimBG;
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



    /// <summary>
    /// Read once in Start from PlayerPrefs SelectedLevel, and 0 when the key is missing; Invoke
    /// passes no arguments, so helpTexts reads it from here.
    /// </summary>
    int LevelNo;
    // Use this for initialization
    void Start()
    {
        LevelNo = PlayerPrefs.GetInt("SelectedLevel");
        Invoke("helpTexts", 6f);
    }

    // Update is called once per frame
    void Update()
    {
        // While either animator has Exit set, both exit buttons are hidden and both help buttons
        // shown; this overrides the handlers below every frame.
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


    void helpTexts()
    {

        HelpTexts(LevelNo);
    }

    /// <summary>
    /// Levels 0 to 6 each set one message; any other value still hides the panels but leaves
    /// PickText as it was.
    /// </summary>
    void HelpTexts(int levelNo)
    {
        HelpController.SetActive(false);
        Objective.SetActive(false);
        TaskHandlerAnim.SetActive(false);
        TaskHandlerAnimImages.SetActive(false);
        
        if (levelNo == 0)
        {

            PickText.text = "Load cars to trailer";



        }

        if (levelNo == 1)
        {

            PickText.text = "Load another car to trailer";
        }


        if (levelNo == 2)
        {


            PickText.text = "Drive trailer to transport cars";
        }


        if (levelNo == 3)
        {


            PickText.text = "Unload 1st car";
        }


        if (levelNo == 4)
        {

            PickText.text = "Unload another car";
        }

        if (levelNo == 5)
        {

            PickText.text = "Pick Bob from Taxi Stand";
        }


        if (levelNo == 6)
        {

            PickText.text = "Pick Nina from Taxi Stand";
        }

    }

    /// <summary>
    /// Exit and Help are always set as opposites here, so these handlers leave BG with at most one
    /// of them on; Update applies the same button swap on the next frame.
    /// </summary>
    public void CloseButton()
    {
        BG.SetBool("Exit", true);
        BG.SetBool("Help", false);
        exitBtn.SetActive(false);
        Helpbtn.SetActive(true);
    }
    public void HelpBtn()
    {
        BG.SetBool("Help", true);
        BG.SetBool("Exit", false);
        Helpbtn.SetActive(false);
        exitBtn.SetActive(true);
    }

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
