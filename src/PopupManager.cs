/*
 * Runs a queue of modal popups whose state is kept in static fields, so callers use static
 * methods. Add wraps content and buttons in an item whose priority gets an offset for its skin.
 * Play creates the prefab on first use and enables the component, which mutes every other
 * UICamera. While enabled, Update shows the item with the lowest priority whenever no popup is up.
 * A shown item is removed only in OnCloseTweenFinished, which also sends its button message. When
 * the queue is empty, the optional Play callback is sent and the component disables itself, which
 * restores the muted cameras.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class PopupManager : MonoBehaviour{
	
	/// <summary>
	/// Child object names that PickItem and the button receiver look for. Labels must match
	/// exactly; buttons and textures match by substring.
	/// </summary>
	public const string STR_OBJNAME_LABEL_TITLE = "Label_Title";
	public const string STR_OBJNAME_LABEL_MESSAGE = "Label_Message";
	public const string STR_OBJNAME_BUTTON_FIRST = "Button_First";
	public const string STR_OBJNAME_BUTTON_SECOND = "Button_Second";
	public const string STR_OBJNAME_TEXTURE = "Texture";
	
	//----Components----
	public GameObject 	_goUICameraPopupManager;
	/// <summary>
	/// Panels for each skin, indexed by an item's eStyle value. Each array needs an entry at every
	/// style index it will be asked for.
	/// </summary>
	public GameObject[] _goArrUIPanel_NORMAL;
	public GameObject[] _goArrUIPanel_WARNING;
	public GameObject[] _goArrUIPanel_BEAUTIFUL;
	
	public Texture2D _DefaultTexture;
	public Material _DefaultMaterial;
	
	
	//---- Show Now ----
	public static bool IsShowNow
	{ get { return _bShowNow; } }
	
	
	
	//----Members----
	private static UICamera 		_UICameraPopupManager;
	private static PopupManager	_compPopupManager;
	
	/// <summary>
	/// Pending items. While _bShowNow is true, index 0 is the one on screen. The list is static and
	/// is cleared in Awake.
	/// </summary>
	private static List<CPopupManagerItem> _listPopupItem = new List<CPopupManagerItem>();
	private GameObject 					 _goUIPanel_Opened;

	/// <summary>
	/// In each pair, slot 0 plays when a panel opens and slot 1 when it closes. PickItem fills the
	/// slots and OnCloseTweenFinished empties them.
	/// </summary>
	private TweenPosition[] 				_TweenPosition_Opened = new TweenPosition[2];
	private TweenScale[] 					_TweenScale_Opened = new TweenScale[2];
	private TweenRotation[] 				_TweenRotation_Opened = new TweenRotation[2];

	/// <summary>
	/// Cameras that OnEnable turned off, so that OnDisable turns back on just those.
	/// </summary>
	private List<UICamera> 				_listUICameraEnabled = new List<UICamera>();
	
	private static bool 				_bShowNow = false;
	
	/// <summary>
	/// The button choice saved by ButtonFunction and sent by OnCloseTweenFinished once the panel
	/// has closed.
	/// </summary>
	private static GameObject _goButtonTarget = null;
	private static string 		_strButtonFunction = string.Empty;
	private static object 		_objButtonParam = null;
	private static GameObject _goCallBack = null;
	private static string 		_strCallBack = null;
	
	
	void Awake()
	{
		DontDestroyOnLoad(transform.gameObject);
		
		if(_goArrUIPanel_NORMAL.Length == 0)
			Debug.LogError("PopupManager : There must be PopupManager's UIPanels");
	
	
		if(!_goUICameraPopupManager)
		{
			Debug.LogError("PopupManager : There must be a PopupManager's UICamera");
			return;
		}
		
		_UICameraPopupManager = _goUICameraPopupManager.GetComponent<UICamera>();
		
		if(!_UICameraPopupManager)
		{
			Debug.LogError("PopupManager : There must be a PopupManager's UICamera");
			return;
		}
		
		_compPopupManager = this;
		
		// AddClass calls Init before it stores an item, so the first Add creates this instance,
		// and this clear runs before that item is stored.
		_listPopupItem.Clear();
		
		foreach(GameObject go in _goArrUIPanel_NORMAL)
		{
			if(go)
				go.SetActiveRecursively(false);
		}

		// The popup camera starts off. OnEnable turns its Camera on, but the UICamera takes input
		// only once PickItem has a panel up.
		_UICameraPopupManager.enabled = false;
		_goUICameraPopupManager.GetComponent<Camera>().enabled = false;
		_goUICameraPopupManager.active = false;
	}
	
	void OnEnable()
	{
		Debug.Log("PopupManager : Enabled");
		
		_listUICameraEnabled.Clear();
		
		// Every other enabled UICamera is switched off and remembered, so only the popup can take
		// input while the queue runs.
		UICamera[] listUICameras = FindObjectsOfType(typeof(UICamera)) as UICamera[];
		
		foreach(UICamera Camera in listUICameras)
		{
			if(Camera.enabled && Camera != _UICameraPopupManager)
			{
				_listUICameraEnabled.Add(Camera);	
				Camera.enabled = false;
			}
		}
		
		DisableMyEvent();
		
		_goUICameraPopupManager.GetComponent<Camera>().enabled = true;
		_goUICameraPopupManager.active = true;
		
		_bShowNow = false;
	}
	
	void OnDisable()
	{

		Debug.Log("PopupManager : Disabled");
		
		// If a popup is still up, for example after Stop in the middle of a showing, its panel is
		// hidden and its tweens are rewound. The item stays in the queue, and because OnEnable
		// clears _bShowNow, the next Play shows it again.
		if(_bShowNow)
		{	
			DisableMyEvent();
			
			if(_goUIPanel_Opened)
				_goUIPanel_Opened.SetActiveRecursively(false);
			
			if(_TweenPosition_Opened.Length == 2)
			{
				if(_TweenPosition_Opened[1])
					_TweenPosition_Opened[1].ResetToBeginning();
				
				if(_TweenPosition_Opened[0])
					_TweenPosition_Opened[0].ResetToBeginning();
			}

			if(_TweenScale_Opened.Length == 2)
			{
				if(_TweenScale_Opened[1])
					_TweenScale_Opened[1].ResetToBeginning();
				
				if(_TweenScale_Opened[0])
					_TweenScale_Opened[0].ResetToBeginning();
			}

			if(_TweenRotation_Opened.Length == 2)
			{
				if(_TweenRotation_Opened[1])
					_TweenRotation_Opened[1].ResetToBeginning();
				
				if(_TweenRotation_Opened[0])
					_TweenRotation_Opened[0].ResetToBeginning();
			}
		}
		
		
		foreach(UICamera Camera in _listUICameraEnabled)
		{
			if(Camera)
				Camera.enabled = true;
		}
		
		if(_goUICameraPopupManager)
		{
			_goUICameraPopupManager.GetComponent<Camera>().enabled = false;
			_goUICameraPopupManager.active = false;
			
			_listUICameraEnabled.Clear();
		}
	}


	/// <summary>
	/// When no instance is registered, creates the PopupManager prefab from Resources at (0,-20,0).
	/// The new instance's Awake registers itself; the assignment here also covers an Awake that
	/// returned early.
	/// </summary>
	static void Init()
	{	
		if(!_compPopupManager)
		{	
			GameObject objPopupManager = Instantiate(Resources.Load("PopupManager", typeof(GameObject)) as GameObject, 
											new Vector3(0,-20,0), Quaternion.Euler(0,0,0)) as GameObject;
			
			PopupManager compPopupManager = objPopupManager.GetComponent<PopupManager>();
			
			if(compPopupManager)
			{
				_compPopupManager = compPopupManager;
			}
			else Debug.LogError("PopupManager : ERROR! ");
		}
	}

	public static void Play()
	{
		Init ();
		
		_goCallBack = null;
		_strCallBack = null;
		// Enabling the component runs OnEnable, and Update then works through the queue. With an
		// empty queue, the callback is sent and the component stops on the first frame.
		_compPopupManager.enabled = true;

	}
	public static void Play(GameObject p_objCallBack, string p_strCallBack)
	{
		Init ();
		
		_goCallBack = p_objCallBack;
		_strCallBack = p_strCallBack;
		_compPopupManager.enabled = true;
	}

	
	public static void Stop()
	{
		// Needs a registered instance, so call it only after Play or Add has created one.
		_compPopupManager.StopThis();
	}
	
	public void StopThis()
	{
		// Puts _DefaultTexture back on _DefaultMaterial. This undoes image changes made by
		// PickItem when the panel's UITexture uses that material.
		_DefaultMaterial.mainTexture = _DefaultTexture;
		_compPopupManager.enabled = false;
	}

	
	
	public static void Add(EPopupManagerSkinType p_eType, CPopupManagerContent p_Content)
	{
		// Without an explicit priority, the whole seconds since start are used, so earlier
		// additions sort first. For example, 12.7 s gives 12.
		int nPriority = (int)Time.time;
		
		CPopupManagerItem Item = new CPopupManagerItem(p_eType, nPriority, p_Content);
		
		AddClass(Item);
	}
	
	public static void Add(EPopupManagerSkinType p_eType, int p_Priority, CPopupManagerContent p_Content)
	{
		CPopupManagerItem Item = new CPopupManagerItem(p_eType, p_Priority, p_Content);
		
		AddClass(Item);
	}
	
	public static void Add(EPopupManagerSkinType p_eType, CPopupManagerContent p_Content, CPopupManagerButton p_Button)
	{
		int nPriority = (int)Time.time;
		
		CPopupManagerItem Item = new CPopupManagerItem(p_eType, nPriority, 
				p_Content, p_Button);
		
		AddClass(Item);
	}


	public static void Add(EPopupManagerSkinType p_eType, int p_Priority, CPopupManagerContent p_Content,
								CPopupManagerButton p_Button)
	{
		CPopupManagerItem Item = new CPopupManagerItem(p_eType, p_Priority, 
									p_Content, p_Button);
		
		AddClass(Item);
	}
	
	
	public static void Add(EPopupManagerSkinType p_eType, CPopupManagerContent p_Content,
								CPopupManagerButton p_ButtonFirst, CPopupManagerButton p_ButtonSecond)
	{
		int nPriority = (int)Time.time;
		
		CPopupManagerItem Item = new CPopupManagerItem(p_eType, nPriority, 
				p_Content, p_ButtonFirst, p_ButtonSecond);
		
		AddClass(Item);
	}

	public static void Add(EPopupManagerSkinType p_eType, int p_Priority, CPopupManagerContent p_Content,
								CPopupManagerButton p_ButtonFirst, CPopupManagerButton p_ButtonSecond)
	{
		CPopupManagerItem Item = new CPopupManagerItem(p_eType, p_Priority, 
									p_Content, p_ButtonFirst, p_ButtonSecond);
		
		AddClass(Item);
	}
	
	
	private static void AddClass(CPopupManagerItem p_ClassPopupManagerItem)
	{
		Init();
		
		// Lower values show first, and explicit priorities get the same offsets. A priority of 12
		// stays 12 for WARNING, becomes 1012 for BEAUTIFUL and 2012 for NORMAL.
		switch(p_ClassPopupManagerItem.eType)
		{
		case EPopupManagerSkinType.NORMAL:
			p_ClassPopupManagerItem.nPriority += 2000;
			break;
		case EPopupManagerSkinType.WARNING:
			break;
		case EPopupManagerSkinType.BEAUTIFUL:
			p_ClassPopupManagerItem.nPriority += 1000;
			break;
		}
		_listPopupItem.Add(p_ClassPopupManagerItem);
	}

	
	void Update()
	{
		// Nothing happens while a popup is up; the next item is picked only after
		// OnCloseTweenFinished clears _bShowNow.
		if(_bShowNow)
			return;
		
		if(_listPopupItem.Count == 0)
		{
			if ( _goCallBack )
				_goCallBack.SendMessage(_strCallBack);
			StopThis();
			return;	
		}
		
		PickItem();

	}
	
	void PickItem()
	{
		// The sort runs on every pick, so items added during a showing are ordered before the next
		// one appears. It keeps the order of addition among equal priorities.
		_listPopupItem = _listPopupItem.OrderBy(p => p.nPriority).ToList();
		 
		CPopupManagerItem PopupManagerItem = _listPopupItem[0];
		
		// The item's eStyle picks one panel from the array for its skin.
		switch(PopupManagerItem.eType)
		{
			case EPopupManagerSkinType.NORMAL:
				_goUIPanel_Opened = _goArrUIPanel_NORMAL[(int)PopupManagerItem.eStyle];
				break;
			
			case EPopupManagerSkinType.WARNING:
				_goUIPanel_Opened = _goArrUIPanel_WARNING[(int)PopupManagerItem.eStyle];
				break;
			
			case EPopupManagerSkinType.BEAUTIFUL:
				_goUIPanel_Opened = _goArrUIPanel_BEAUTIFUL[(int)PopupManagerItem.eStyle];
				break;
		}
	
		// Clears the previous choice so that a popup closed without a button press sends nothing.
		_goButtonTarget = null;
		_strButtonFunction = string.Empty;
		_objButtonParam = null;
		
		TweenPosition[] 	listTweenPosition 	= _goUIPanel_Opened.GetComponents<TweenPosition>();


	 	// Each panel needs exactly two tweens of each kind, in component order: opening first,
	 	// then closing. Otherwise only an error is logged.
	 	if(listTweenPosition.Length == 2)
		{
			_TweenPosition_Opened[0] = listTweenPosition[0];
			_TweenPosition_Opened[1] = listTweenPosition[1];
		}
		else
		{
			Debug.Log(listTweenPosition.Length);
			Debug.LogError("PopupManager : 닫힐때와 열릴때의 tweenPosition이 각각 필요하다!");
		}
		
		
		TweenScale[] 		listTweenScale 		= _goUIPanel_Opened.GetComponents<TweenScale>();
		

	 	if(listTweenScale.Length == 2)
		{
			_TweenScale_Opened[0] = listTweenScale[0];
			_TweenScale_Opened[1] = listTweenScale[1];
		}
		else
		{
			Debug.LogError("PopupManager : 닫힐때와 열릴때의 tweenScale이 각각 필요하다!");
		}
		
		
		
		TweenRotation[] 	listTweenRotation 	= _goUIPanel_Opened.GetComponents<TweenRotation>();
		
		if(listTweenRotation.Length == 2)
		{
			_TweenRotation_Opened[0] = listTweenRotation[0];
			_TweenRotation_Opened[1] = listTweenRotation[1];
		}
		else
		{
			Debug.LogError("PopupManager : 닫힐때와 열릴때의 tweenRotation이 각각 필요하다!");
		}
		
		
		// The panel is activated before labels and textures are looked up, because
		// GetComponentsInChildren skips inactive children by default.
		_goUIPanel_Opened.SetActiveRecursively(true);
		

		UILabel[] arrLabel = _goUIPanel_Opened.GetComponentsInChildren<UILabel>();
		foreach(UILabel Label in arrLabel)
		{	
			// An empty title or message leaves the panel's own label text in place.
			if(_listPopupItem[0].Content.strTitle != string.Empty && Label.gameObject.name == STR_OBJNAME_LABEL_TITLE)
			{
				Label.text = _listPopupItem[0].Content.strTitle;
			}
			
			if(_listPopupItem[0].Content.strMessage != string.Empty && Label.gameObject.name == STR_OBJNAME_LABEL_MESSAGE)
			{
				Label.text = _listPopupItem[0].Content.strMessage;
			}
		}
		
		Transform[] arrTransform = _goUIPanel_Opened.GetComponentsInChildren<Transform>();
		foreach(Transform Trf in arrTransform)
		{
			
			// A button label gets strName only when that button exists and bUse is set. A
			// transform that matches a button name is never checked for the texture name.
			if(_listPopupItem[0].ButtonFirst != null && _listPopupItem[0].ButtonFirst.bUse && Trf.gameObject.name.Contains(STR_OBJNAME_BUTTON_FIRST))
			{
				UILabel labelOfButton = Trf.gameObject.GetComponentInChildren<UILabel>();
				labelOfButton.text = _listPopupItem[0].ButtonFirst.strName;
			}
			
			else if(_listPopupItem[0].ButtonSecond != null && _listPopupItem[0].ButtonSecond.bUse && Trf.gameObject.name.Contains(STR_OBJNAME_BUTTON_SECOND))
			{
				UILabel labelOfButton = Trf.gameObject.GetComponentInChildren<UILabel>();
				labelOfButton.text = _listPopupItem[0].ButtonSecond.strName;
			}
			
			else if(_listPopupItem[0].Content.texImage != null && Trf.gameObject.name.Contains(STR_OBJNAME_TEXTURE))
			{
				UITexture textureOfImage = Trf.gameObject.GetComponentInChildren<UITexture>();
				textureOfImage.material.mainTexture = _listPopupItem[0].Content.texImage;
			}
			else
			{
			}
		}
		
		// Closing tweens are turned off and opening tweens are played forward. Input is then
		// enabled and _bShowNow is set, which stops Update from picking another item.
		_TweenPosition_Opened[1].enabled = false;
		_TweenPosition_Opened[0].enabled = true;
		_TweenPosition_Opened[0].Play(true);
		
		
		_TweenScale_Opened[1].enabled = false;
		_TweenScale_Opened[0].enabled = true;
		_TweenScale_Opened[0].Play(true);
		
		_TweenRotation_Opened[1].enabled = false;
		_TweenRotation_Opened[0].enabled = true;
		_TweenRotation_Opened[0].Play(true);
		
		_UICameraPopupManager.enabled = true;
		
		_bShowNow = true;
	}
	
	
	public void OnOpenTweenFinished()
	{
		Debug.Log("Popup Opened!");
	}
	
	public void OnOpenTweenFinishedNoButton()
	{
		// Leaves a popup without buttons on screen for 1.2 seconds before its closing tweens play.
		Invoke("OnOpenTweenFinishedNoButton_Next", 1.2f);
	}
	
	
	public void OnOpenTweenFinishedNoButton_Next()
	{
		// Swaps each tween pair to play its closing tween forward, the mirror of the opening step
		// in PickItem.
		_TweenPosition_Opened[0].enabled = false;
		_TweenPosition_Opened[1].enabled = true;
		_TweenPosition_Opened[1].Play(true);
		
		
		_TweenScale_Opened[0].enabled = false;
		_TweenScale_Opened[1].enabled = true;
		_TweenScale_Opened[1].Play(true);
		
		
		_TweenRotation_Opened[0].enabled = false;
		_TweenRotation_Opened[1].enabled = true;
		_TweenRotation_Opened[1].Play(true);
	}	
	
	
	
	public static void ButtonFunction()
	{
		if(!_bShowNow)
			return;
		
		ButtonFunction(EPopupManagerClosed.NO_BUTTON_PRESSED);
	}
	
	public static void ButtonFunction(EPopupManagerClosed p_eButton)
	{	
		if(!_bShowNow)
			return;
		
		// Input is cut first and only a call with no button turns it back on, so a real press is
		// handled once.
		PopupManager.DisableMyEvent();
		
		switch(_listPopupItem[0].eType)
		{
			case EPopupManagerSkinType.NORMAL:
			case EPopupManagerSkinType.WARNING:
			case EPopupManagerSkinType.BEAUTIFUL:
				// With no button pressed nothing is recorded and the popup stays open, taking input
				// again.
				if(p_eButton == EPopupManagerClosed.NO_BUTTON_PRESSED)
				{
					_UICameraPopupManager.enabled = true;
					return;
				}
				else if(p_eButton == EPopupManagerClosed.FIRST_BUTTON_PRESSED)
				{
					// Saved for OnCloseTweenFinished to send after the panel closes. The pressed
					// button must have been given to the item, because its fields are read without
					// a null check.
					_goButtonTarget = _listPopupItem[0].ButtonFirst.goSendMessageTarget;
					_strButtonFunction = _listPopupItem[0].ButtonFirst.strSendMessageFunction;
					_objButtonParam = _listPopupItem[0].ButtonFirst.objSendMessageParam;
					
				}
				else if(p_eButton == EPopupManagerClosed.SECOND_BUTTON_PRESSED)
				{
					_goButtonTarget = _listPopupItem[0].ButtonSecond.goSendMessageTarget;
					_strButtonFunction = _listPopupItem[0].ButtonSecond.strSendMessageFunction;
					_objButtonParam = _listPopupItem[0].ButtonSecond.objSendMessageParam;
				}
				break;	
		}
	}
	
	
	public static void DisableMyEvent()
	{
		if(_UICameraPopupManager)
		{	
			_UICameraPopupManager.enabled = false;
		}
	}
	
	
	
	public void OnCloseTweenFinished()
	{
		// Items added during a showing are appended and sorting happens only in PickItem, so index
		// 0 is still the shown item when it is removed here.
		_goUIPanel_Opened.SetActiveRecursively(false);
		_goUIPanel_Opened = null;
		
		_listPopupItem.RemoveAt(0);
		
		// Tweens are rewound before their slots are cleared, so the panel opens from its starting
		// pose next time.
		_TweenPosition_Opened[1].ResetToBeginning();
		_TweenPosition_Opened[0].ResetToBeginning();
		_TweenPosition_Opened[1] = null;
		_TweenPosition_Opened[0] = null;
		
		_TweenScale_Opened[1].ResetToBeginning();
		_TweenScale_Opened[0].ResetToBeginning();
		_TweenScale_Opened[1] = null;
		_TweenScale_Opened[0] = null;
		
		_TweenRotation_Opened[1].ResetToBeginning();
		_TweenRotation_Opened[0].ResetToBeginning();
		_TweenRotation_Opened[1] = null;
		_TweenRotation_Opened[0] = null;

		// The saved button message is sent after cleanup, with its parameter only when one was
		// given. _bShowNow is cleared last, so the next Update picks the following item.
		if(_goButtonTarget && !string.IsNullOrEmpty(_strButtonFunction))
		{
			if(_objButtonParam != null)
				_goButtonTarget.SendMessage(_strButtonFunction, _objButtonParam);
			else
				_goButtonTarget.SendMessage(_strButtonFunction);
		}

		_bShowNow = false;
	}
	
	
	
	
	/// <summary>
	/// One queued popup: its skin, its priority after the offset, its content, up to two buttons,
	/// and the panel style index.
	/// </summary>
	class CPopupManagerItem	
	{
		public EPopupManagerSkinType eType;
		public int nPriority;
		
		public CPopupManagerContent	Content;
		public CPopupManagerButton 	ButtonFirst;
		public CPopupManagerButton 	ButtonSecond;
		
		public EPopupManagerStyle eStyle;
		
		public CPopupManagerItem(EPopupManagerSkinType p_eType, int p_nPriority, CPopupManagerContent p_Content)
		{
			eType = p_eType;
			nPriority = p_nPriority;
			
			Content = p_Content;
			
			// With a message, style 1 is chosen without an image and style 4 with one. The other
			// constructors do the same for one button (2 or 5) and for two buttons (3 or 6).
			if(Content.strMessage != string.Empty && Content.texImage == null)
				eStyle = EPopupManagerStyle.STYLE1_TITLE_MESSAGE;
			else if(Content.strMessage != string.Empty && Content.texImage != null)
				eStyle = EPopupManagerStyle.STYLE4_TITLE_MESSAGE_IMAGE;
			
			Debug.Log("팝업스타일 : " + eStyle);
		}
		
		public CPopupManagerItem(EPopupManagerSkinType p_eType, int p_nPriority, CPopupManagerContent p_Content, CPopupManagerButton p_Button)
		{
			eType = p_eType;
			nPriority = p_nPriority;
			Content = p_Content;
			
			ButtonFirst = p_Button;
			
			if(Content.strMessage != string.Empty && Content.texImage == null)
				eStyle = EPopupManagerStyle.STYLE2_TITLE_MESSAGE_BUTTON;
			else if(Content.strMessage != string.Empty && Content.texImage != null)
				eStyle = EPopupManagerStyle.STYLE5_TITLE_MESSAGE_IMAGE_BUTTON;
		}
		
		public CPopupManagerItem(EPopupManagerSkinType p_eType, int p_nPriority, CPopupManagerContent p_Content, 
									CPopupManagerButton p_ButtonFirst, CPopupManagerButton p_ButtonSecond)
		{
			eType = p_eType;
			nPriority = p_nPriority;
			Content = p_Content;
			
			ButtonFirst = p_ButtonFirst;
			ButtonSecond = p_ButtonSecond;
			
			if(Content.strMessage != string.Empty && Content.texImage == null)
				eStyle = EPopupManagerStyle.STYLE3_TITLE_MESSAGE_BUTTON_BUTTON;
			else if(Content.strMessage != string.Empty && Content.texImage != null)
				eStyle = EPopupManagerStyle.STYLE6_TITLE_MESSAGE_IMAGE_BUTTON_BUTTON;
		}
	}
}
