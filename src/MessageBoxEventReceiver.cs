/*
 * Turns a click on a message box button into an OK or Cancel answer by the button's object name,
 * deactivates the parent box through the manager, then sends the answer to ProcessEvent.
 */
using UnityEngine;
 
 
public class MessageBoxEventReceiver : MonoBehaviour
{
    void OnClick()
    {
        // Any button name not listed below counts as Cancel.
        bool bOk = false;
        if (this.name == "Button_OK" || this.name == "Button_OKCancel_OK")
            bOk = true;
        else if (this.name == "Button_OKCancel_Cancel")
            bOk = false;
 
        if (this.transform.parent)
        {
            // 현재의 MessageBox를 얻어온다 - 제거처리하기위함
            MessageBox box = this.transform.parent.GetComponent<MessageBox>();
            if (box && box.nMsgBoxIndex > -1)
                MessageBoxManager.GetInstance.RemoveMessageBox(box.nMsgBoxIndex);
        }
 
        MessageBoxManager.GetInstance.ProcessEvent(bOk);
    }
}
