/*
 * Locks or unlocks the level-select buttons using unlock counts saved in PlayerPrefs. LevelButtons
 * is treated as one list split into bus, trailer truck, cargo truck and jeep ranges, in that
 * order. Each group method turns its own Total field into a running end index by adding the
 * previous group's end, so Start must call them in the shown order and only once each. A saved
 * count of 0 means nothing is stored yet; it is replaced by a default that unlocks the first level
 * of the range.
 */
using UnityEngine;

public class LevelSelectionController : MonoBehaviour
{
    int sLevelNo;
    public GameObject[] LevelButtons;
    /// <summary>
    /// Set in the Inspector as per-group counts. After Start, all of them except TotalBusLevels
    /// hold cumulative end indices.
    /// </summary>
    public int TotalBusLevels, TotalTrailerTruckLevels, TotalCargoTruckLevels, TotalJeepLevels;
    int UnlockedBusLevelsCount, UnlockedTrailerTruckLevelsCount, UnlockedCargoTruckLevelsCount, UnlockedJeepLevelsCount;

    // Start is called before the first frame update
    void Start()
    {
        BusLevels();
        TrailerTruckLevels();
        TruckCargoLevels();
        JeepLevels();
    }

    public void BusLevels()
    {
        UnlockedBusLevelsCount = PlayerPrefs.GetInt("UnlockedBusLevelsCount");
        Debug.Log("UnlockedBusLevelsCount is " + UnlockedBusLevelsCount);
        if (UnlockedBusLevelsCount == 0)
        {
            UnlockedBusLevelsCount = 1;
            PlayerPrefs.SetInt("UnlockedBusLevelsCount", UnlockedBusLevelsCount);
        }

        // Covers buttons 0 to TotalBusLevels-1. A button is unlocked when its index is below the
        // saved count; for example, a count of 3 unlocks buttons 0, 1 and 2.
        for (int i = 0; i < TotalBusLevels; i++)
        {
            LevelSelectionButton levelButton = LevelButtons[i].GetComponent<LevelSelectionButton>();

            if (i < UnlockedBusLevelsCount)
            {
                levelButton.UnlockButton();
            }
            else
            {
                levelButton.LockButton();
            }
        }
    }

    public void TrailerTruckLevels()
    {
        // Example: 5 bus and 4 trailer levels make this 9, so the loop covers buttons 5 to 8, and
        // the default count of 6 unlocks only button 5.
        TotalTrailerTruckLevels = TotalBusLevels + TotalTrailerTruckLevels;
        UnlockedTrailerTruckLevelsCount = PlayerPrefs.GetInt("UnlockedTrailerTruckLevelsCount");
        if (UnlockedTrailerTruckLevelsCount == 0)
        {
            // The saved count is an end index into the whole button list, not a count within this
            // group.
            UnlockedTrailerTruckLevelsCount = TotalBusLevels + 1;
            PlayerPrefs.SetInt("UnlockedTrailerTruckLevelsCount", UnlockedTrailerTruckLevelsCount);
        }

        for (int i = TotalBusLevels; i < TotalTrailerTruckLevels; i++)
        {
            LevelSelectionButton levelButton = LevelButtons[i].GetComponent<LevelSelectionButton>();

            if (i < UnlockedTrailerTruckLevelsCount)
            {
                levelButton.UnlockButton();
            }
            else
            {
                levelButton.LockButton();
            }
        }
    }

    public void TruckCargoLevels()
    {
        // Continuing the example, 3 cargo levels make this 12, covering buttons 9 to 11 with a
        // default count of 10.
        TotalCargoTruckLevels = TotalTrailerTruckLevels + TotalCargoTruckLevels;
        UnlockedCargoTruckLevelsCount = PlayerPrefs.GetInt("UnlockedCargoTruckLevelsCount");

        if (UnlockedCargoTruckLevelsCount == 0)
        {
            UnlockedCargoTruckLevelsCount = TotalTrailerTruckLevels + 1;
            PlayerPrefs.SetInt("UnlockedCargoTruckLevelsCount", UnlockedCargoTruckLevelsCount);
            Debug.Log("Unlocked default levels count is ... " + UnlockedCargoTruckLevelsCount);
        }

        for(int i=TotalTrailerTruckLevels; i<TotalCargoTruckLevels; i++)
        {
            LevelSelectionButton levelButton = LevelButtons[i].GetComponent<LevelSelectionButton>();

            if(i< UnlockedCargoTruckLevelsCount)
            {
                levelButton.UnlockButton();
            }
            else
            {
                levelButton.LockButton();
            }
        }
    }

    public void JeepLevels()
    {
        // LevelButtons needs at least as many entries as the summed total of all four groups, or
        // the loop throws.
        TotalJeepLevels = TotalCargoTruckLevels + TotalJeepLevels;
        UnlockedJeepLevelsCount = PlayerPrefs.GetInt("UnlockedJeepLevelsCount");

        if (UnlockedJeepLevelsCount == 0)
        {
            UnlockedJeepLevelsCount = TotalCargoTruckLevels + 1;
            PlayerPrefs.SetInt("UnlockedJeepLevelsCount", UnlockedJeepLevelsCount);
        }

        for(int i=TotalCargoTruckLevels; i < TotalJeepLevels; i++)
        {
            LevelSelectionButton levelButton = LevelButtons[i].GetComponent<LevelSelectionButton>();

            if(i< UnlockedJeepLevelsCount)
            {
                levelButton.UnlockButton();
            }
            else
            {
                levelButton.LockButton();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
