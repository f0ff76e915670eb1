using UnityEngine;

/// <summary>
/// Shows the task-done image while GasFilling's TaskFlag is set.
/// </summary>
public class TaskImagesHandler : MonoBehaviour
{
    public static bool TaskFlag;
    public GameObject TaskDoneImage;

    void Update()
    {
        TaskDoneImage.SetActive(TaskFlag);
    }
}
