/*
 * Gives each ad moment an instance method that forwards straight to the matching static method on
 * AdInitializerJS, so code that can only reach instance methods on a component can still trigger
 * those ads. Every call needs an AdInitializerJS whose Start has already run.
 */
using UnityEngine;
using System;

[Serializable]
public class AdCallingTestJS : MonoBehaviour
{

	// Use this for initialization
	public virtual void  Start (){
		
		
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	
	}
	public virtual void  ShowStartButtonPressAdd (){
		AdInitializerJS.ShowStartButtonPressAdd();
	}
	public virtual void  ShowGamePlayStartAdd (){
		AdInitializerJS.ShowGamePlayStartAdd();
	}
	public virtual void  ShowGamePausedAdd (){
		AdInitializerJS.ShowGamePausedAdd();
	}
	public virtual void  ShowGameCompleteScreenAdd (){
		AdInitializerJS.ShowGameCompleteScreenAdd();
	}
	public virtual void  ShowGameFaillScreenAdd (){
		AdInitializerJS.ShowGameFaillScreenAdd();
	}
	public virtual void  ShowBackToMainMenuScreenAdd (){
		AdInitializerJS.ShowBackToMainMenuScreenAdd();
	}
	public virtual void  ShowSelectionScreenEntredAd (){
		AdInitializerJS.ShowSelectionScreenEntredAd();
	}
	public virtual void  ShowGameStartedAdd (){
		AdInitializerJS.ShowGameStartedAdd();
	}

}
