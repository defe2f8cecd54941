using UnityEngine;
using System.Collections.Generic;
 
public class MessageBoxManager : MonoBehaviour
{
    // 콜백 함수 포인터 제작용
    public delegate void ProcessDelegate(bool bOK);
 
    // 싱글턴으로 작업
    private static volatile MessageBoxManager instance;
 
    private GameObject goCallBackTarget;
    private string szCallBackFunc = System.String.Empty;
 
    private ProcessDelegate eventDelegate;
 
    public UIPanel panelParent;
    private MessageBox goMBPrefab;
 
    // 가장 처음 활성화 된 메시지 박스
    private MessageBox mainMessageBox;
 
    private int nPriority;
 
    // List 구조 - 몇개의 메시지 박스를 띄울지 미리 몰라서 List로 처리한다.
    private List<MessageBox> listMessageBox = new List<MessageBox>();
 
    private MessageBoxManager()
    {
    }
 
    public static MessageBoxManager GetInstance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(MessageBoxManager)) as MessageBoxManager;
            }
            if (instance == null)
            {
                GameObject prefab = Resources.Load("MessageBoxManager") as GameObject;
                GameObject go = Instantiate(prefab) as GameObject;
                instance = go.GetComponent<MessageBoxManager>();
                instance.name = "MessageBoxManager";
            }
 
            return instance;
        }
    }
 
    public ProcessDelegate EventDelegate
    {
        get { return eventDelegate; }
        set { eventDelegate = value; }
    }
 
    // 최우선으로 호출되며, 프리팹을 읽는다 - 모드별 MessageBox 를 생성하기 위함 
    void Awake()
    {
        GameObject prefab = Resources.Load( "MessageBox" ) as GameObject;
        goMBPrefab = prefab.GetComponent<MessageBox>();
 
        if (goMBPrefab)
        {
            // 인스턴스를 생성 및 부모를 지정한다.
            mainMessageBox = Instantiate(goMBPrefab) as MessageBox;
            if ( panelParent )
            {
                mainMessageBox.transform.parent = panelParent.transform;
                mainMessageBox.transform.localPosition = Vector3.zero;
                mainMessageBox.transform.localScale = Vector3.one;
                mainMessageBox.name = "MainMessageBox";
            }
        }
    }
 
    // 메시지 박스를 추가하는 함수 ( List 에 Add )
    public int AddMessageBox(MBStyle eStyle, string szMessage)
    {
        // ----------------------------------------------------------
        // 1. 리스트에 이미 존재하는 메시지 박스가 있다면 활성화시킨다.
        // ----------------------------------------------------------
        for (int i = 0; i < listMessageBox.Count; i++)
        {
            // 활성화되어 있지 않은지 체크
            if (false == listMessageBox[i].gameObject.activeInHierarchy)
            {
                // The z is set before activation: GetPriority counts only active boxes, so this
                // box's own old z is left out.
                listMessageBox[i].transform.localPosition = new Vector3( 0f, 0f, GetPriority() );
 
                // 활성화
                listMessageBox[i].gameObject.SetActiveRecursively(true);
                listMessageBox[i].SetStyle(eStyle);         // 원하는 스타일로 변경
                listMessageBox[i].SetMessage(szMessage);        // 인자로 받은 메시지로 변경
 
                return i;
            }
        }
 
        // --------------------------------------------------------
        // 2. 만약 리스트에 존재하지 않는 메시지 박스라면 새로 생성한다.
        // --------------------------------------------------------
        MessageBox msgbox = Instantiate(goMBPrefab) as MessageBox;
        msgbox.SetStyle(eStyle);        // 원하는 스타일로 변경
        msgbox.SetMessage(szMessage);   // 인자로 받은 메시지로 변경
        listMessageBox.Add( msgbox );       // 리스트에 추가
        int nLastIndex = listMessageBox.Count - 1;  // 마지막 인덱스값
 
        // Without panelParent the new box keeps no parent, no z and nMsgBoxIndex, so its buttons
        // cannot remove it.
        if ( panelParent )
        {
            msgbox.transform.parent = panelParent.transform;
            msgbox.transform.localPosition = new Vector3( 0f, 0f, GetPriority() );
            msgbox.transform.localScale = Vector3.one;
            msgbox.name = "MessageBox_" + listMessageBox.Count;
            msgbox.nMsgBoxIndex = nLastIndex;
        }
 
        return nLastIndex;
    }
 
    // 우선순위를 반환해줌 - 뒤의 메시지 박스에 우선권을 부여하기 위해
    private int GetPriority()
    {
        float fPriority = 0;
 
        for( int i = 0; i < listMessageBox.Count; ++i )
        {
            if (false == listMessageBox[i].gameObject.activeInHierarchy)
                continue;   // Active되지 않은 객체는 패스
 
            // Starting from 0 means a box at positive z never raises the result above -5.
            fPriority = Mathf.Min( fPriority, listMessageBox[i].transform.localPosition.z );
        }
 
        // Each new box sits 5 units below the lowest active one; with active z 0 and -5 the next
        // gets -10, and with none active it gets -5.
        return ( (int)fPriority - 5 );
    }
 
    // 메시지 박스를 추가하는 함수 ( List 에 Add )
    public int AddMessageBox( MBStyle eStyle, string szMessage, GameObject goTarget, string szCBFunc )
    {
        // Only one callback target exists, so adding a box replaces the callback of any box
        // already open.
        goCallBackTarget = goTarget;
        szCallBackFunc = szCBFunc;
 
        return AddMessageBox(eStyle, szMessage);
    }
 
    // 메시지 박스를 제거하는 함수 ( List 에서 Remove )
    public void RemoveMessageBox( int nIndex )
    {
        // Only indexes past the end are ignored; a negative index throws.
        if ( listMessageBox.Count <= nIndex )
            return;
 
        if ( null != listMessageBox[nIndex] )
            listMessageBox[nIndex].gameObject.SetActiveRecursively(false);  // 비활성화	- 재사용 가능
    }
 
    // ===================================================
    public void Show(MBStyle eStyle, string szMessage)
    {
        if (null != mainMessageBox)
        {
            mainMessageBox.gameObject.SetActiveRecursively (true);
            mainMessageBox.SetStyle (eStyle);
            mainMessageBox.SetMessage (szMessage);
        }
 
        // 초기화
        goCallBackTarget = null;
        szCallBackFunc = System.String.Empty;
 
        eventDelegate = null;
    }
 
    // ===================================================
	// 텍스쳐를 넘겨줄 수 있는 인자 추가
    public void Show(MBStyle eStyle, string szMessage, string szTexture)
    {
        if (null != mainMessageBox)
        {
            mainMessageBox.gameObject.SetActive(true);
            mainMessageBox.SetStyle(eStyle);
            mainMessageBox.SetMessage(szMessage);
			if (false == string.IsNullOrEmpty(szTexture))
			{
				// The sprite is only changed when a name is given, so an empty name leaves the
				// previous picture on the box.
				mainMessageBox.gameObject.transform.FindChild("TextureManager").GetComponent<UISprite>().spriteName = szTexture;
				mainMessageBox.gameObject.transform.FindChild("TextureManager").localScale = Vector3.one;
			}
        }
 
        // 초기화
        goCallBackTarget = null;
        szCallBackFunc = System.String.Empty;
 
        eventDelegate = null;
    }
 
	// 텍스쳐를 넘겨줄 수 있는 인자 추가
    public void Show(MBStyle eStyle, string szMessage, GameObject goTarget, string szCBFunc, string szTexture)
    {
        Show(eStyle, szMessage, szTexture);
        goCallBackTarget = goTarget;
        szCallBackFunc = szCBFunc;
    }
 
 
 
    public void Show(MBStyle eStyle, string szMessage, GameObject goTarget, string szCBFunc)
    {
        Show(eStyle, szMessage);
        goCallBackTarget = goTarget;
        szCallBackFunc = szCBFunc;
    }
 
    // MBStyle에 맞는 이벤트 콜백 메소드 (자식 UI배치 , 메시지) 출력 후 ProcessDelegate 세팅하여 처리 할수 있도록
    public void Show(MBStyle eStyle, string szMessage, ProcessDelegate del )
    {
        Show(eStyle, szMessage);
        this.EventDelegate = del;
    }
 
    public void Hide()
    {
        if (null != mainMessageBox) 
        {
			AdsManager.GetInstance.HideBanner();
            mainMessageBox.gameObject.SetActiveRecursively(false);
		}
    }
 
    public void ProcessEvent(bool bOK)
    {
        // The main box is hidden before the callbacks run, so a callback can call Show again
        // without it being hidden afterwards.
        Hide();

        // The callbacks answer this box alone: they are cleared before they run, so a later box
        // without callbacks, or one a callback opens, does not get this answer.
        ProcessDelegate del = eventDelegate;
        GameObject goTarget = goCallBackTarget;
        string szFunc = szCallBackFunc;
        goCallBackTarget = null;
        szCallBackFunc = System.String.Empty;
        eventDelegate = null;

        // The delegate and the SendMessage target are not exclusive; when both are set, both
        // receive the choice.
        if (del != null)
        {
            del.Invoke( bOK );
        }
 
        if (null == goTarget)
            return;
 
        if (null == szFunc || System.String.IsNullOrEmpty(szFunc))
            return;
 
        // SendMessage goes to every script on the target that has a method with this name.
        goTarget.SendMessage( szFunc, bOK );
    }
}
