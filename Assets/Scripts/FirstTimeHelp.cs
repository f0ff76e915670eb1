using UnityEngine;

public class FirstTimeHelp : MonoBehaviour
{
    public GameObject HelpPanel;

    /// <summary>
    /// Saving the key makes GamePlayController show the help the first time only.
    /// </summary>
    public void HelpController()
    {
        HelpPanel.SetActive(true);
        PlayerPrefs.SetInt("FirstTimeHelp", 1);
    }
}
