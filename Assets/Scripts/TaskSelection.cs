/*
 * Shows the level list. Start compares each task's index with the saved "lockFrom" value to lock
 * or unlock it, then colors the stars of unlocked tasks yellow. Tasks and LevelStars are parallel
 * arrays matched by index. SelectLevelNum saves the chosen level, and SelectBus loads GamePlay
 * only when the task's lock child is inactive.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaskSelection : MonoBehaviour
{
	public GameObject BlackOut;
	public Text TotalCoins;
	int totalCoinsCount;
	public GameObject[] Tasks;
	int lockFrom;
	public GameObject LoadingSpin;
	public static int BIKEIndex=0;
	public GameObject[] LevelStars;
	public GameObject GameSounds;




	void Start ()
	{
		Debug.Log("my name is " + gameObject.name);
		InitLockLevels ();
	}

	void InitLockLevels()
	{
		for (int i = 0; i < Tasks.Length; i++) {
			lockFrom = PlayerPrefs.GetInt ("lockFrom");
			// With lockFrom 2, tasks 0 to 2 are unlocked and tasks 3 and up are locked. A missing
			// key unlocks only task 0.
			if (i > lockFrom) {
				Tasks [i].transform.GetChild (1).gameObject.SetActive (true);
				LevelStars [i].SetActive (false);
			} else {
				Tasks [i].transform.GetChild (1).gameObject.SetActive (false);
				LevelStars [i].SetActive (true);
				StarAssignment (i);
			
			}
		}
	}

	public void StarAssignment (int LNo)
	{
		// The saved star count must not exceed the number of child images.
		int Scount = PlayerPrefs.GetInt ("Star" + LNo);
		for (int i = 0; i < Scount; i++) {
			LevelStars [LNo].transform.GetChild (i).gameObject.GetComponent<Image> ().color = Color.yellow;
		}
	}

	public void SelectLevelNum (int LNum)
	{
		PlayerPrefs.SetInt ("SelectedLevel", LNum);
	}

	public void SelectBus(GameObject bus)
	{
		// An active child 1 is the lock overlay, so locked tasks ignore the press.
		if (bus.transform.GetChild (1).gameObject.activeSelf) {
			//Do Nothing

		} else {
			GameSounds.SendMessage ("ButtonClick");
			BlackOut.SetActive (true);
			LoadingSpin.SetActive (true);
			Application.LoadLevel ("GamePlay");
			this.gameObject.SetActive (false);

		}
	}

    public void Close()
    {
        GameSounds.SendMessage("ButtonClick");
        BlackOut.SetActive(true);
        this.gameObject.SetActive(false);
    }




}
