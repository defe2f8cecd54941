/*
 * Singleton popup that shows a message, optionally with one button, by playing a tween forward to
 * show it and in reverse to hide it. Show stores an optional callback target and method name;
 * ProcessEvent, reached from the button's receiver, hides the popup and then sends that method
 * with true to the target. Every Show call first clears the callback, so the five-argument
 * overload sets it after the three-argument body has run.
 */
using UnityEngine;

public class PopupBoxManager : MonoBehaviour {

    private static volatile PopupBoxManager instance;

    private UILabel labelMessage;
    private GameObject goButton;
    private UITweener twPopup;

    private GameObject goCallBackTarget = null;
    private string szCallBackFunc = null;


    private PopupBoxManager() {}

    /// <summary>
    /// Looks for an existing instance in the scene first; only when none exists does it instantiate
    /// the prefab from Resources and rename the resulting object.
    /// </summary>
    public static PopupBoxManager GetInstance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(PopupBoxManager)) as PopupBoxManager;
            }

            if (instance == null)
            {
                GameObject go = Resources.Load("PopupBoxManager") as GameObject;
                GameObject Obj = Instantiate(go) as GameObject;
                instance = Obj.GetComponent<PopupBoxManager>();
                instance.name = "PopupBoxManager";
            }

            return instance;
        }
    }

    void Awake ()
    {
        // The Camera and Anchor children must exist, because FindChild on a missing one returns
        // null and the next call throws; only a missing PanelPopupBox is tolerated by the check
        // below.
        Transform tr = transform.FindChild("Camera").FindChild("Anchor").FindChild("PanelPopupBox");

        if(tr)
        {
            // Japanese systems use a separate label; Korean and every other language share the
            // same one.
            if(Application.systemLanguage == SystemLanguage.Korean)
                labelMessage = tr.FindChild("SpeechBubble").FindChild("LabelSpeech").GetComponent<UILabel>();
            else if(Application.systemLanguage == SystemLanguage.Japanese)
                labelMessage = tr.FindChild("SpeechBubble").FindChild("LabelSpeechJap").GetComponent<UILabel>();
            else
                labelMessage = tr.FindChild("SpeechBubble").FindChild("LabelSpeech").GetComponent<UILabel>();

            goButton = tr.FindChild("SpeechBubble").FindChild("ButtonSpeechBubble").gameObject;

            twPopup = tr.GetComponent<UITweener>();
            // Playing in reverse starts the popup in its hidden state.
            twPopup.Play(false);
        }
    }

	// Use this for initialization
	void Start () {        
	
	}
	
	// Update is called once per frame
	void Update () {        

	}

    public void Show(PopupStyle eStyle, string szMessage, string szBtnLabel)
    {
        // The button is hidden first so that only the LabelButton style turns it back on; Label
        // and any other style leave it hidden.
        if(goButton)
            goButton.SetActiveRecursively(false);

        switch (eStyle)
        {
            case PopupStyle.Label:
                {
                    //None.
                }
                break;
            case PopupStyle.LabelButton:
                {
                    if(goButton)
                    {
                        goButton.SetActiveRecursively(true);
                        goButton.GetComponentInChildren<UILabel>().text = szBtnLabel;

                    }
                    
                }
                break;
            default:
            break;
        }

        if(labelMessage)
        {
            labelMessage.text = szMessage;
        }

        if(twPopup)
            twPopup.Play(true);

        // Clears any callback left from a previous popup, so a plain Show never fires an old
        // callback.
        goCallBackTarget = null;
        szCallBackFunc = string.Empty;
    }

    public void Show(PopupStyle eStyle, string szMessage, string szBtnLabel, GameObject goTarget, string szCallBack)
    {
        Show(eStyle, szMessage, szBtnLabel);        
        goCallBackTarget = goTarget;
        szCallBackFunc = szCallBack;
    }

    public void Hide()
    {
        if(twPopup)
            twPopup.Play(false);
    }

    public void ProcessEvent(bool bOK)
    {
        Hide();
        // Without a target or a non-empty method name the popup only hides.
        if (null == goCallBackTarget)
        {
            return;
        }
        else if (null == szCallBackFunc || string.IsNullOrEmpty(szCallBackFunc))
        {
            return;
        }


        // Sends true whatever bOK holds.
        goCallBackTarget.SendMessage(szCallBackFunc, true);
    }
}
