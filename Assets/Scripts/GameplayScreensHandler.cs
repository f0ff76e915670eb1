using UnityEngine;

/// <summary>
/// The complete, failed and pause screens of GamePlayController's levels, and their buttons.
/// </summary>
public class GameplayScreensHandler : MonoBehaviour
{
    public GameObject LevelCompletePanel;
    public GameObject LevelFailedPanel;
    public GameObject PausePanel;

    public void LevelDidCompletedNonStatic()
    {
        LevelCompletePanel.SetActive(true);
        UnlockNextLevel();
        // Near zero, as TruckGamePlay's end screens, so play stands still behind the panel.
        Time.timeScale = 0.01f;
    }

    /// <summary>
    /// LevelSelectionController's saved values are absolute indexes, so the one equal to the next
    /// level belongs to the category whose last open level was just played.
    /// </summary>
    void UnlockNextLevel()
    {
        int next = PlayerPrefs.GetInt("SelectedLevel") + 1;
        string[] keys = { "UnlockedBusLevelsCount", "UnlockedTrailerTruckLevelsCount", "UnlockedCargoTruckLevelsCount", "UnlockedJeepLevelsCount" };
        foreach (string key in keys)
        {
            if (PlayerPrefs.GetInt(key) == next)
            {
                PlayerPrefs.SetInt(key, next + 1);
            }
        }
    }

    public void LevelDidFailedNonStatic()
    {
        LevelFailedPanel.SetActive(true);
        Time.timeScale = .000001f;
    }

    public void PauseButtonPressed()
    {
        PausePanel.SetActive(true);
        Time.timeScale = 0;
    }

    public void ResumeButtonPressed()
    {
        PausePanel.SetActive(false);
        Time.timeScale = 1;
    }

    // The time scale carries over into the next scene, so each load resets it first.
    public void RestartButtonPressed()
    {
        Time.timeScale = 1;
        Application.LoadLevel("GamePlay");
    }

    public void HomeButtonPressed()
    {
        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");
    }

    public void NextLevelButtonPressed()
    {
        Time.timeScale = 1;
        int level = PlayerPrefs.GetInt("SelectedLevel");
        // The last level has no next one, so it is played again.
        if (level + 1 < FindObjectOfType<GamePlayController>().levels.Length)
            level++;
        PlayerPrefs.SetInt("SelectedLevel", level);
        Application.LoadLevel("GamePlay");
    }
}
