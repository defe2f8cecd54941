/*
 * Forwards clicks on the speech bubble button to the popup manager as OK.
 */
using UnityEngine;

public class PopupBoxEventReceiver : MonoBehaviour
{
    void OnClick()
    {
        if (gameObject.name == "ButtonSpeechBubble")
        {
            PopupBoxManager.GetInstance.ProcessEvent(true);
        }
    }
}
