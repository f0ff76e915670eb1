// Stand-in for the ad service: on the object named "AdInitializer" it receives the ad requests of
// AdInitializerJS and TruckGamePlay, logs which ad was asked for and shows nothing.
using UnityEngine;

public class AdService : MonoBehaviour
{
    void ShowStartButtonPressAddNonStatic() { Asked("start button press"); }
    void ShowGamePlayStartAddNonStatic() { Asked("gameplay start"); }
    void ShowGamePausedAddNonStatic() { Asked("game paused"); }
    void ShowGameCompleteScreenAddNonStatic() { Asked("game complete screen"); }
    void ShowGameFaillScreenAddNonStatic() { Asked("game fail screen"); }
    void ShowBackToMainMenuScreenAddNonStatic() { Asked("back to main menu"); }
    void ShowSelectionScreenEntredAdNonStatic() { Asked("selection screen entered"); }
    void ShowGameStartedAddNonStatic() { Asked("game started"); }

    void Asked(string ad)
    {
        Debug.Log("Ad asked: " + ad);
    }
}
