/*
 * Runs one gameplay scene from PlayerPrefs values stored before loading. Start reads the level and
 * the free-mode flag and hides the result panels. It then either keeps only the chosen vehicle at
 * a free spawn point, or keeps only the chosen level's objects and moves the vehicle to that
 * level's start, and finally hands the vehicle to the camera. Buttons forward driving input to the
 * vehicle by SendMessage, and ResetTarget counts targets down and ends the game at zero.
 * Completion runs MangingStars, then FinalGameComplete to unlock progress and show the stars;
 * result screens slow or stop Time.timeScale, and each scene change restores it to 1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class TruckGamePlay : MonoBehaviour
{
    public GameObject[] TLevels;
    public int LevelNo;
    int lockFrom;

	public GameObject[] RickShaws;
	public GameObject SelectedRickShaw;

	public LevelInfoRickShaw[] Levels;
	public LevelInfoRickShaw SelectedLevelInfo;
    public GameObject GameCompleteController;
    public GameObject GameOverController;

    public Text ObjectiveText;
    public Text MainObjectiveText;

    public GameObject PausedController;
    public GameObject OutOfFuelController;
    public GameObject TimesUpController;

    public bool isRickShawDriveModeEnabled;
	
	public GameObject BlackOut;	
	

	public AudioListener aListener;
	
	public SoundController GameSounds = null;
	
	public GameObject loading;




	public bool isArrowControll;
	public GameObject ArrowIcon;
	public GameObject SteeringIcon;
	public GameObject Arrow;
	public GameObject Steering;
	
	
	/// <summary>
	/// maxtarget is the child count of the active asset group; currenttarget counts down from it in
	/// ResetTarget and feeds the star percentage.
	/// </summary>
	public int maxtarget;
	public int currenttarget;
	public Text TargetText;

    
    public int earnedCoinCount;
    public Text EarnedCoinText;
    

    private GameObject SelectedAssets;
    public GameObject targetController;
    public GameObject[] assetsIcon;
    public GameObject fLevelTCollider;
    public GameObject gameCompleteStars;
    public GameObject TimeObj;
    public GameObject GameDriveControlls;



    public GameObject cameraSelection;
    public GameObject AutoPassenger;
    /// <summary>
    /// When false, the target panel stays hidden and completion always scores three stars and 300
    /// coins.
    /// </summary>
    public bool isCargoAuto;
    
    public bool isFreeMode;

    public GameObject timerControler;
    public GameObject pakingController;
    public GameObject ObjectTarget;
    public GameObject PhotoTarget;
    public GameObject CheckPointTarget;
	
	public GameObject flash;
    
    public GameObject[] FreePositions;

    public GameObject help;
    
    public GameObject Jet;
    public GameObject MainCam;
    public GameObject JetControls;
    public GameObject CarControls;
    
    /// <summary>
    /// Set by MangingStars and read later by FinalGameComplete to decide how many star icons to
    /// show; it keeps its old value when no scoring band matches.
    /// </summary>
    public int newStar;

    public virtual void Start () 
	{
        flash.SetActive(false);
        help.SetActive(false);

        LevelNo = PlayerPrefs.GetInt("SelectedLevel");
        if (PlayerPrefs.GetInt("FreeMode") == 1)
            isFreeMode = true;
        else
            isFreeMode = false;
        earnedCoinCount = 0;
		loading.SetActive(false);

        isArrowControll = true;
        Arrow.SetActive(true);
        Steering.SetActive(false);
        ArrowIcon.SetActive(false);
        SteeringIcon.SetActive(true);

        if (targetController)
        {
            targetController.SetActive(false);
        }


        if (fLevelTCollider)
        {
            fLevelTCollider.SetActive(false);
            if (LevelNo == 0)
            {
                fLevelTCollider.SetActive(true);
            }
        }
		InitValues ();
		
		if(isFreeMode){
			InitFreeModeRickShaw();
			timerControler.SetActive(false);
			pakingController.SetActive(false);
		}else{
			// InitLevels has to run before InitRickShaw, because InitRickShaw reads
			// SelectedLevelInfo.RickShawPosition, which InitLevels assigns.
			InitLevels();
			InitRickShaw();
			timerControler.SetActive(false);
			pakingController.SetActive(false);
		}
		
        // Until CameraSwitch stores 11 under "firsttimeHelp", the help panel appears 10 seconds of
        // scaled time after the scene starts.
        if (PlayerPrefs.GetInt("firsttimeHelp") == 0)
            Invoke("inithelp", 10f);
        
        // Runs last because it needs SelectedRickShaw, which free mode sets in
        // InitFreeModeRickShaw and which level mode must already hold.
        InitCameraSel();
    }


	public virtual void AssigningSelectedCar(int i)
    {
        SelectedRickShaw = RickShaws[i];
    }



	public virtual void inithelp()
    {
        help.SetActive(true);
    }


    /// <summary>
    /// Unity calls Awake before Start, so both targets start hidden before InitLevels may turn one
    /// back on.
    /// </summary>
    public virtual void Awake()
	{
		InitJeep();
	}

    public virtual void InitJeep()
    {
        ObjectTarget.SetActive(false);
        PhotoTarget.SetActive(false);
    }

	/// <summary>
	/// Keeps only the vehicle at the index stored under "SelectedBus" and moves it to
	/// FreePositions[0], destroying every other vehicle and nulling its slot. If no index matches,
	/// all are destroyed and SelectedRickShaw keeps its earlier value.
	/// </summary>
	public virtual void InitFreeModeRickShaw(){
		for(int i= 0; i<RickShaws.Length; i++){
			int selectedBus = PlayerPrefs.GetInt("SelectedBus");
			if(i == selectedBus){
				RickShaws[i].SetActive(true);
				SelectedRickShaw = RickShaws[i];
				SelectedRickShaw.transform.position = FreePositions[0].transform.position;
				SelectedRickShaw.transform.rotation = FreePositions[0].transform.rotation;
			}else{
				
				Destroy(RickShaws[i]);
				RickShaws[i] = null;
			}
		}
	}

    public virtual void InitCameraSel()
    {
        cameraSelection.SendMessage("SelectedCamera", SelectedRickShaw.transform);
    }

    /// <summary>
    /// A component on the selected vehicle has to handle the ToggleGear, RaceDidPressed and
    /// RaceDidUnPressed messages that these buttons send.
    /// </summary>
    public virtual void TgleGear()
    {
        SelectedRickShaw.SendMessage("ToggleGear");
    }

    public virtual void RacePressed()
    {
        SelectedRickShaw.SendMessage("RaceDidPressed");
    }

    public virtual void RaceUnPressed()
    {
        SelectedRickShaw.SendMessage("RaceDidUnPressed");
    }

    public virtual void CameraSwitch()
    {
        // Closes the help panel and stores 11 so later sessions skip it; once the flag is nonzero,
        // this does nothing.
        if (PlayerPrefs.GetInt("firsttimeHelp") == 0)
        {
            help.SetActive(false);
            PlayerPrefs.SetInt("firsttimeHelp", 11);
        }
    }

    public virtual void ControllSwitch()
    {
        // Toggles between the arrow and steering control sets; the visible icon is always the one
        // for the set that is not active.
        if (!isArrowControll)
        {
            Arrow.SetActive(true);
            Steering.SetActive(false);
            ArrowIcon.SetActive(false);
            SteeringIcon.SetActive(true);
            isArrowControll = true;
        }
        else
        {
            Arrow.SetActive(false);
            Steering.SetActive(true);
            ArrowIcon.SetActive(true);
            SteeringIcon.SetActive(false);
            isArrowControll = false;
        }
    }


 public virtual void initRickShawAssets()
    {
        // The vehicle's first child holds one child per asset variant, paired by index with
        // assetsIcon, so assetsIcon needs at least as many entries.
        GameObject assetsChild = SelectedRickShaw.transform.GetChild(0).gameObject;
        for (int i = 0; i < assetsChild.transform.GetChildCount(); i++)
        {
            if (i == SelectedLevelInfo.selectedAssetsIndex)
            {
                assetsChild.transform.GetChild(i).gameObject.SetActive(true);
                SelectedAssets = assetsChild.transform.GetChild(i).gameObject;
                assetsIcon[i].SetActive(true);
            }
            else
            {
                assetsChild.transform.GetChild(i).gameObject.SetActive(false);
                assetsIcon[i].SetActive(false);
                
            }
           
        }
        // With an asset group of 4 children, both counters become 4 and the text reads "4 / 4"; if
        // no index matched, the counters are left as they were.
        if(SelectedAssets != null){
            maxtarget = SelectedAssets.transform.GetChildCount();
            currenttarget = maxtarget;

            TargetText.text = currenttarget + " / " + maxtarget ;
        }
	if(!isCargoAuto)
	 targetController.SetActive(false);
    }
    /// <summary>
    /// Each call removes one target, so 4 of 4 becomes "3 / 4". The call that brings the count to 0
    /// or below shows it and ends the game through GameOver.
    /// </summary>
    public virtual void ResetTarget()
    {
        currenttarget--;
        if (currenttarget > 0)
            TargetText.text = currenttarget + " / " + maxtarget;
        else
        {
            TargetText.text = currenttarget + " / " + maxtarget;
            GameOver();
        }
    }

    public virtual void SelectingVehicle(int index)
    { 
    }
    public virtual void InitRickShaw()
    {
        if (!isFreeMode)
        {
            SelectedRickShaw.transform.position = SelectedLevelInfo.RickShawPosition.transform.position;
            SelectedRickShaw.transform.rotation = SelectedLevelInfo.RickShawPosition.transform.rotation;
        }

    }
    public virtual void DisSelectingVehicle()
    {
        InvokeRepeating("Stoppingehicle", 0.1f, 0.1f);
    }

    public virtual void Stoppingehicle()
    {
    }
    public virtual void InitValues()
    {
        TimesUpController.SetActive(false);
        OutOfFuelController.SetActive(false);
        GameOverController.SetActive(false);
        GameCompleteController.SetActive(false);
        PausedController.SetActive(false);
        isRickShawDriveModeEnabled = false;
    }
    /// <summary>
    /// Keeps only TLevels[LevelNo] and destroys every other level object, nulling its slot; a
    /// LevelNo outside the array keeps none.
    /// </summary>
    public virtual void ManageLevels()
    {
        for (int i = 0; i < TLevels.Length ; i++)
        {
            if (i == LevelNo){
                TLevels[i].SetActive(true);
            }
            else
            {
                Destroy(TLevels[i]);
                TLevels[i] = null;
            }
        }
    }
    public virtual void InitLevels()
    {
        ManageLevels();
        if (!isFreeMode)
        {
            SelectedLevelInfo = Levels[LevelNo];
            ObjectiveText.text = SelectedLevelInfo.LevelHelpText;
            MainObjectiveText.text = SelectedLevelInfo.ObjectiveText;

            if (SelectedLevelInfo.isObjectCollection)
            {
                ObjectTarget.SetActive(true);
                // Invoke finds StartObjectTargetTimer by its name, so renaming that method breaks
                // this call; the 2-second delay runs on scaled time.
                Invoke("StartObjectTargetTimer", 2.0f);
                Debug.Log("StartTimer");
            }
            if (SelectedLevelInfo.isPhotoCaptured)
                PhotoTarget.SetActive(true);
            if (SelectedLevelInfo.isCheckpoint)
            {
                CheckPointTarget.SetActive(true);
                Invoke("StartCheckPointTargetTimer", 2.0f);
            }


        }
    }

    public virtual void StartCheckPointTargetTimer()
    {
    }

    public virtual void StartObjectTargetTimer()
    {
        ObjectTarget.transform.GetChild(0).gameObject.SendMessage("StartTimer", SelectedLevelInfo.LTime);
    }
    

    public virtual void initPlayerPosition(GameObject player)
    {
       
        if (SelectedLevelInfo != null && player)
        {
        }
    }


    /// <summary>
    /// Completion runs in two delayed steps: after 0.5 s ShowGameComplete scores the level, and 0.5
    /// s later FinalGameComplete shows the result, so newStar is ready before the stars are drawn.
    /// </summary>
    public virtual void JeepGameCompleted()
    {
        Invoke("ShowGameComplete",0.5f);
    }

    public virtual void ShowGameComplete()
    {
        Invoke("FinalGameComplete",0.5f);
        MangingStars();
    }
    public virtual void MangingStars()
    {
        string starKey = "Star" + LevelNo;
        // Share of targets still held: 3 of 4 gives 75 percent, which lands in the 2-star,
        // 150-coin band.
        float percent = (float)currenttarget / maxtarget * 100;
        Debug.Log("percent" + percent);
        
        int checkStars = PlayerPrefs.GetInt(starKey);
        
        // Without auto cargo: 3 stars and 300 coins. Exactly 100: 3 and 200. From 50 to below 100:
        // 2 and 150. Above 0 and below 50: 1 and 100. At 0 or below, or above 100, nothing is
        // assigned.
        if (!isCargoAuto)
        {
            newStar = 3;
            earnedCoinCount = 300;
        }
        else if (percent == 100)
        {
            newStar = 3;
            earnedCoinCount = 200;
        }
        else
            if (!(percent < 50) && !(percent >= 100))
        {
            newStar = 2;
            earnedCoinCount = 150;
        }
        else
            if (!(percent <= 0) && !(percent >= 50))
        {
            newStar = 1;
            earnedCoinCount = 100;
        }

		EarnedCoinText.text = earnedCoinCount.ToString();
		
		// Coins accumulate across plays under "BusTotalCoins", while the stored star count only
		// ever rises.
		PlayerPrefs.SetInt("BusTotalCoins", earnedCoinCount + PlayerPrefs.GetInt("BusTotalCoins"));

		if(checkStars < newStar)
		PlayerPrefs.SetInt(starKey,newStar);
    }
	
	public virtual void TuKhichMeriPhoto()
	{
		
		GameSounds.photoAudioSource.Play();	
	
	}
	
	 public virtual void FinalGameComplete()
    {
		GameObject.Find("AdInitializer").SendMessage("ShowGameCompleteScreenAddNonStatic");
        lockFrom = PlayerPrefs.GetInt("lockFrom");
        Debug.Log("LevelNo " + LevelNo);
        // Progress advances only when the finished level is at or past the stored marker and below
        // 9: with lockFrom 3, finishing level 3 stores 4, while replaying level 1 changes nothing.
        if (lockFrom <= LevelNo && LevelNo < 9)
        {
            lockFrom = lockFrom + 1;
            PlayerPrefs.SetInt("lockFrom", lockFrom);
            Debug.Log("lockFrom ++ ");
        }
        Debug.Log("lockFrom " + PlayerPrefs.GetInt("lockFrom"));


        GameCompleteController.SetActive(true);
        // All three star icons are hidden first, then the first newStar of them are shown, so
        // gameCompleteStars needs at least three children and newStar must not exceed that count.
        for (int i = 0; i < 3; i++)
        {
            gameCompleteStars.transform.GetChild(i).gameObject.SetActive(false);
        }

        for (int j = 0; j < newStar; j++)
        {
            gameCompleteStars.transform.GetChild(j).gameObject.SetActive(true);
        }

        Time.timeScale = 0.01f;
    }

    public virtual void GameOver()
    {
        GameOverController.SetActive(true);
		GameObject.Find("AdInitializer").SendMessage("ShowGameFaillScreenAddNonStatic");
        // Each failure screen sets a tiny positive timeScale rather than zero, and it stays that
        // way until a handler sets it back to 1.
        Time.timeScale = .000001f;
    }

    public virtual void OutOfFuel()
    {
        OutOfFuelController.SetActive(true);
        GameObject.Find("AdInitializer").SendMessage("ShowGameFaillScreenAddNonStatic");
        Time.timeScale = .000001f;
    }

    public virtual void TimesUp()
    {
        TimesUpController.SetActive(true);
        GameObject.Find("AdInitializer").SendMessage("ShowGameFaillScreenAddNonStatic");
        Time.timeScale = .000001f;
    }

    public virtual void PausedClick()
    {

        GameSounds.ButtonAudioSource.Play();
		GameObject.Find("AdInitializer").SendMessage("ShowGamePausedAddNonStatic");
		Debug.Log("Game paused add");
        // At timeScale 0, Invoke and InvokeRepeating timers, which run on scaled time, stop until
        // ResumedClick restores 1.
        Time.timeScale = 0;
        PausedController.SetActive(true);
    }
    public virtual void ResumedClick()
    {
       GameSounds.ButtonAudioSource.Play();
        Time.timeScale = 1;
        PausedController.SetActive(false);
    }
    public virtual void RestartClick()
    {
		loading.SetActive(true);
        GameSounds.ButtonAudioSource.Play();
        // Time.timeScale is global and survives scene loads, so it is reset to 1 before reloading.
        Time.timeScale = 1;
        Application.LoadLevel("GamePlay");
        
    }
    public virtual void NextClick()
    {
		int unlocked = PlayerPrefs.GetInt("UnlockedLevelsCount");
		int total = PlayerPrefs.GetInt("TotalLevels");
		Debug.Log("unlocked levels are "+ unlocked);
		Debug.Log("total levels are "+ total);
		
		loading.SetActive(true);
        GameSounds.ButtonAudioSource.Play();
        Time.timeScale = 1;

        // The last level has no next one, so it is played again.
        if (LevelNo + 1 < Levels.Length)
            LevelNo++;
        PlayerPrefs.SetInt("SelectedLevel", LevelNo);

        // Unlocks one more level only when the new level equals the unlocked count and another
        // level follows within TotalLevels. With unlocked 2 and total 5, moving to level 2 stores
        // 3.
        if (LevelNo == unlocked)
        {
            if (LevelNo + 1 < total)
            {
                PlayerPrefs.SetInt("UnlockedLevelsCount", unlocked + 1);
            }
        }
		
		Debug.Log("next levels is "+ LevelNo);
		Debug.Log("now unlocked levels are "+ unlocked);
		
        Application.LoadLevel("GamePlay");
    }
    public virtual void HomeClick()
    {
        Time.timeScale = 1;
        GameObject.Find("AdInitializer").SendMessage("ShowBackToMainMenuScreenAddNonStatic");
		loading.SetActive(true);
        GameSounds.ButtonAudioSource.Play();
        Application.LoadLevel("MainMenu");
    }

}
