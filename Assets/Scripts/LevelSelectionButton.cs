using UnityEngine;

/// <summary>
/// On each of LevelSelectionController's buttons. Child 1 is the lock, as TaskSelection.SelectBus
/// reads it.
/// </summary>
public class LevelSelectionButton : MonoBehaviour
{
    public void LockButton()
    {
        transform.GetChild(1).gameObject.SetActive(true);
    }

    public void UnlockButton()
    {
        transform.GetChild(1).gameObject.SetActive(false);
    }
}
