/*
 * Turns static calls into messages. Start stores its own GameObject in the shared static
 * CurrentgameObject, and each static Show method sends a matching "...NonStatic" message to that
 * object, where another component on it has to handle it.
 */
using UnityEngine;
using System;

[Serializable]
public class AdInitializerJS : MonoBehaviour
{
	/// <summary>
	/// Static, so one holder is shared by all instances: the last AdInitializerJS to run Start sets
	/// it, and it stays null until one has.
	/// </summary>
	[NonSerialized]
    public static GameObject CurrentgameObject;
	
	public virtual void  Start (){
		CurrentgameObject = this.gameObject;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
	}
	
	public static void  ShowStartButtonPressAdd (){
		CurrentgameObject.SendMessage("ShowStartButtonPressAddNonStatic");
	}
	public static void  ShowGamePlayStartAdd (){
		CurrentgameObject.SendMessage("ShowGamePlayStartAddNonStatic");
	}
	public static void  ShowGamePausedAdd (){
			CurrentgameObject.SendMessage("ShowGamePausedAddNonStatic");
	}
	public static void ShowGameCompleteScreenAdd ()
    {
        CurrentgameObject.SendMessage("ShowGameCompleteScreenAddNonStatic");
	}
	public static void  ShowGameFaillScreenAdd (){
		CurrentgameObject.SendMessage("ShowGameFaillScreenAddNonStatic");
	}
    public static void ShowBackToMainMenuScreenAdd()
    {
        CurrentgameObject.SendMessage("ShowBackToMainMenuScreenAddNonStatic");
	}
	public static void  ShowSelectionScreenEntredAd (){
		CurrentgameObject.SendMessage("ShowSelectionScreenEntredAdNonStatic");
	}
	public static void  ShowGameStartedAdd (){
			CurrentgameObject.SendMessage("ShowGameStartedAddNonStatic");
	}
}
