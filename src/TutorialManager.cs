/*
 * Shows and hides a message on the CatHead object under PanelBlock. Awake looks up CatHead, the
 * UILabel at its first child's first child and a TweenScale below it, and Show repeats that lookup
 * when the tween is missing. Show can also attach a contents prefab to a given object, then
 * restarts the tween forward and sets the text. Hide plays the tween in reverse and deactivates
 * CatHead when it ends.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    private static TutorialManager instance = null;

    private static readonly object padlock = new object();

    public UILabel labelTutorialMsg;

    public GameObject goMessageObject;  //시스템 메세지를 표현할 오브젝트

    public TweenScale _tweenScale;
    public static TutorialManager GetInstance
    {
        get
        {
            lock (padlock)
            {

                if (null == instance)
                {
                    //Instance가 없을경우.
                    instance = new GameObject().AddComponent(typeof(TutorialManager)) as TutorialManager;
                    instance.gameObject.name = "TutorialManager";
                }


                return instance;
            }
        }
    }

    void Awake()
    {
        // FindChild only looks at PanelBlock's direct children, and the chain needs both objects
        // to exist when this component wakes.
        goMessageObject = GameObject.Find("PanelBlock").transform.FindChild("CatHead").gameObject;
        labelTutorialMsg = goMessageObject.transform.GetChild(0).GetChild(0).GetComponent<UILabel>();
        _tweenScale = goMessageObject.GetComponentInChildren<TweenScale>();
    
    }

    void Start()
    {


    }

    void Update()
    {

    }
    /// <summary>
    /// 캐릭터의 이마에 메세지를 표시하고 싶을때 쓰는 스크립트
    /// </summary>
    /// <param name="gameobject"></param>
    public void Show(GameObject gameobject, string szMsg)
    {
        if (gameobject != null)
        {
            GameObject go = Object.Instantiate(Resources.Load("contents") as GameObject );
            go.layer = gameobject.layer;
            go.transform.parent = gameobject.transform;
            // Vector3.one plus a z of -30 puts it at (1, 1, -29) in the parent's space.
            go.transform.localPosition = Vector3.one + new Vector3(0, 0, -30f);
            go.transform.localScale = Vector3.one;
        
        }

       if (_tweenScale == null)
        {
            goMessageObject = GameObject.Find("PanelBlock").transform.FindChild("CatHead").gameObject;
            labelTutorialMsg = goMessageObject.transform.GetChild(0).GetChild(0).GetComponent<UILabel>();
            _tweenScale = goMessageObject.GetComponentInChildren<TweenScale>();
        }
        // A Hide may have hidden the message and left its HideCatHead on the tween.
        goMessageObject.SetActive(true);
        EventDelegate.Remove(_tweenScale.onFinished, HideCatHead);
        _tweenScale.ResetToBeginning();
        // Every Show plays the tween forward from the start, also after a Hide played it in reverse.
        _tweenScale.PlayForward();

        labelTutorialMsg.text = szMsg;
    }
    public void Hide()
    {
        // Does nothing once CatHead is inactive; otherwise the added callback deactivates it when
        // the reverse play ends.
        if (goMessageObject.activeInHierarchy == true)
        {
            _tweenScale.ResetToBeginning();
            EventDelegate.Add(_tweenScale.onFinished, HideCatHead);
            _tweenScale.PlayReverse();
        }
    }

   
    void HideCatHead()
    {
        goMessageObject.SetActive(false);
    }

   
}
