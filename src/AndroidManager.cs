/*
 * Keeps one AndroidManager component alive across scene loads as a singleton. Its only working
 * step is a coroutine that turns on the two login buttons held by the MenuStarter component on the
 * object named "system".
 */
using UnityEngine;
using System.Collections;

/*
 * 외부 기능을 담당하는 클래스
 */
public class AndroidManager : MonoBehaviour {

	static AndroidJavaObject curActivity = null;
	static AndroidJavaObject InAppActivity = null;
	static AndroidJavaObject gcmActivity = null;
	static AndroidJavaObject fbActivity = null;
	static AndroidJavaObject AdsActivity = null;

	
	public string strLog;

	public string szFriendList = "";

	//싱글톤
	static AndroidManager _instance;
	public static AndroidManager GetInstance()
	{
		if(_instance == null)
		{
			// GameObject.Find returns null when no active object has this name, and the chained
			// GetComponent call then throws.
			_instance = GameObject.Find("AndroidManager").GetComponent<AndroidManager>();
			DontDestroyOnLoad(_instance);
		}
		return _instance;
	}

	void Awake () {
	}
	
	public IEnumerator Start()
	{
		yield return true;
	}
	
	public void ShowAds(int nLocation)
	{		
		if(Application.platform == RuntimePlatform.Android)
		{	
			switch( nLocation )
			{
			case 1:			//CENTER
				break;
				
			case 2:			//BOTTOM
				break;
				
			case 3:			//RIGHTBOTTOM
				break;
				
			case 4:			//LEFTBOTTOM
				break;
				
			default:
				break;
			}
		}
	}
	
	public void HideAds()
	{
		try{
		}catch{}
	}
	
	public IEnumerator GameServerConnect()
	{
		Transform System = GameObject.Find ("system").transform;

		// Both login buttons are read by index, so button_for_login must hold at least two
		// entries.
		System.GetComponent<MenuStarter>().button_for_login[0].SetActive(true);
		System.GetComponent<MenuStarter>().button_for_login[1].SetActive(true);
		Debug.Log("여기 들어오나");


		yield return true;
	}

	// Update is called once per frame
	void Update () {
		
	}
}
