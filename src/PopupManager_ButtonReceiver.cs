/*
 * Forwards a click on a popup button to PopupManager. It picks the first or second button by the
 * object's name, and otherwise reports that no button was pressed.
 */
using UnityEngine;

public class PopupManager_ButtonReceiver : MonoBehaviour{

	void OnClick()
	{
		PopupManager.DisableMyEvent();
		
		if(this.gameObject.name.Contains(PopupManager.STR_OBJNAME_BUTTON_FIRST))
		{	
			PopupManager.ButtonFunction(EPopupManagerClosed.FIRST_BUTTON_PRESSED);
		}
		else if(this.gameObject.name.Contains(PopupManager.STR_OBJNAME_BUTTON_SECOND))
		{
			PopupManager.ButtonFunction(EPopupManagerClosed.SECOND_BUTTON_PRESSED);
		}
		else PopupManager.ButtonFunction();
		
		Debug.Log("Click!");
	}
	
}
