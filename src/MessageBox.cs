/*
 * Configures a message dialog: SetStyle shows it and hides the buttons the chosen style does not
 * use, and SetMessage puts text in its label.
 */
using UnityEngine;

public class MessageBox : MonoBehaviour {
	
	public int nMsgBoxIndex = -1;
	
	public GameObject goOK;
	public GameObject goOKCancel_OK;
	public GameObject goOKCancel_Cancel;
	
	MBStyle mbStyle;
	
	public UILabel	labelMessage;
	
	public void SetStyle(MBStyle eStyle){
		
		// Activating the whole hierarchy first turns every button back on, so the hiding below
		// must come after it. Wait hides all three buttons, OK hides the OK/Cancel pair, OK_Cancel
		// hides the single OK button, and any other style leaves all buttons shown.
		gameObject.SetActiveRecursively(true);
		
		mbStyle = eStyle;
		if(eStyle == MBStyle.Wait){
			
			if(goOK)
				goOK.gameObject.SetActiveRecursively(false);
			if(goOKCancel_OK)
				goOKCancel_OK.gameObject.SetActiveRecursively(false);
			if(goOKCancel_Cancel)
				goOKCancel_Cancel.gameObject.SetActiveRecursively(false);			
		}
		else if(eStyle == MBStyle.OK){
			if(goOKCancel_OK)
				goOKCancel_OK.gameObject.SetActiveRecursively(false);
			if(goOKCancel_Cancel)
				goOKCancel_Cancel.gameObject.SetActiveRecursively(false);	
		}
		else if(eStyle == MBStyle.OK_Cancel){
			if(goOK)
				goOK.gameObject.SetActiveRecursively(false);
		}
	}
	
	public void SetMessage(string szMessage){
		
		// An unassigned label makes this call a no-op.
		if(labelMessage)
			labelMessage.text = szMessage;
	
	}
}
