/*
 * Runs the main menu. Start hides every panel and sets the global AudioListener volume from the
 * saved "SoundOFF" preference. The button handlers play a click by sending "ButtonClick" to
 * GameSounds, show or hide panels together with the blackOut overlay, and load scenes. Before
 * loading, PlayClick and FreeClick store a "FreeMode" flag in PlayerPrefs. SoundON and SoundOFF
 * save the choice so that Start can restore it on a later launch.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class MainMenu : MonoBehaviour
{
	public GameObject EnvSelection;
	public GameObject LevelSelection;
	public GameObject blackOut;
	public GameObject Loading;
	public GameObject SettingController;
	public GameObject EnvironmentSelection;
	public GameObject LoadingSpine;
	public GameObject GameSounds;
	public Toggle SoundOnBtn,SoundOffBtn;

	void Start ()
	{
		EnvironmentSelection.SetActive(false);
		SettingController.SetActive (false);
		EnvSelection.SetActive (false);
		LevelSelection.SetActive (false);
		Loading.SetActive (false);
		// A missing key reads as 0, so on a first launch the sound is on.
		if (PlayerPrefs.GetInt ("SoundOFF") == 0) {
			AudioListener.volume = 1;

		} else {
			AudioListener.volume = 0;
		}

	}

	public void EnvSelectionButtonOnClick(){
		EnvironmentSelection.SetActive(true);
	}

	public void FreeClick()
	{
		GameSounds.SendMessage("ButtonClick");
		blackOut.SetActive(true);
		// FreeMode 1 leads straight to GamePlay, and FreeMode 0 leads to level selection.
		PlayerPrefs.SetInt ("FreeMode", 1);
		Application.LoadLevel ("GamePlay");
		LoadingSpine.SetActive(true);

	}

	public void PlayClick ()
	{
		AdInitializerJS.ShowStartButtonPressAdd ();
		GameSounds.SendMessage("ButtonClick");
		blackOut.SetActive(true);
		PlayerPrefs.SetInt("FreeMode",0);
		Application.LoadLevel ("LevelSelection");
		LoadingSpine.SetActive(true);
	}

	public void SettingClick ()
	{
		GameSounds.SendMessage("ButtonClick");
		SettingController.SetActive (true);
		blackOut.SetActive (true);

	}

	public void CloseSettings ()
	{
		SettingController.SetActive (false);
		blackOut.SetActive (false);
	}

	public void SoundON()
	{
		PlayerPrefs.SetInt ("SoundOFF", 0);
		AudioListener.volume = 1;

	}

	public void SoundOFF()
	{
		PlayerPrefs.SetInt ("SoundOFF", 1);
		AudioListener.volume = 0;


	}
}
