/*
 * Fills a two-row ranking panel, with the player's own record in the upper row and the
 * competitor's FBID, record and name in the lower one. After a finished rank-up it hides the panel
 * and offers a retry. The fill runs from Start and again from OnEnable whenever the object is
 * re-activated, and Reset rewinds both rows' position tweens so they replay on the next
 * activation.
 */
using UnityEngine;
using System.Collections;

public class ChangeRanking : MonoBehaviour
{
	public bool bCompetitorSet;
	public GameObject goPlayerUp; 	
	public GameObject goPlayerDown;

	// Use this for initialization
	IEnumerator Start ()
	{
		
			// Child objects are found by name, so renaming UILabel_Record or the other children
			// breaks these lines.
			goPlayerUp.transform.FindChild("UILabel_Record").GetComponent<UILabel>().text = UserInfoManager.GetInstance.MyRecord.nRecord.ToString();
			goPlayerUp.transform.FindChild("UILabel_RecordTitle").GetComponent<UILabel>().text = "Record";
			goPlayerUp.transform.FindChild("UILabel_Invite").GetComponent<UILabel>().text = string.Empty;
		
			goPlayerDown.transform.FindChild("UITexture_picture").GetComponent<ShowFriendPic>().szFBID = UserInfoManager.GetInstance.myCompetitor.FBID;
			goPlayerDown.transform.FindChild("UILabel_Record").GetComponent<UILabel>().text = UserInfoManager.GetInstance.myCompetitor.nRecord.ToString();
			goPlayerDown.transform.FindChild("UILabel_RecordTitle").GetComponent<UILabel>().text = "Record";
			goPlayerDown.transform.FindChild("UILabel_name").GetComponent<UILabel>().text = UserInfoManager.GetInstance.myCompetitor.Name;
			goPlayerDown.transform.FindChild("UILabel_Invite").GetComponent<UILabel>().text = string.Empty;

		yield return true;
	}
	void OnEnable()
	{
		StartCoroutine( Start());
	}
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void CallDoneRankup () 
	{
		// The panel stays visible for 2 s; the target method is invoked by its name.
		Invoke("DestoryRankingUI", 2.0f);
	}

	void DestoryRankingUI()
	{
		gameObject.SetActive(false);
		Reset();
			if(Application.systemLanguage == SystemLanguage.Korean)
		{
			MessageBoxManager.GetInstance.Show(MBStyle.OK_Cancel, "성공했다냥.  \n 더 높은 점수에 도전할거냥?",GameObject.Find("GameStatusManager"),"Retry","talkingcat_smile");
		}
		else 
		{
			MessageBoxManager.GetInstance.Show(MBStyle.OK_Cancel, "You cleared the level \n Do you want higher score?",GameObject.Find("GameStatusManager"),"Retry","talkingcat_smile");
		}

	}
	void Reset()
	{	
		// The lower row starts at local y 135 and the upper row at the origin; rewinding the
		// tweens lets them replay when the panel is next enabled.
		goPlayerDown.transform.localPosition = new Vector3(0,135,0);
		goPlayerUp.transform.localPosition = new Vector3(0,0,0);
		goPlayerDown.GetComponent<TweenPosition>().enabled = true;
		goPlayerUp.GetComponent<TweenPosition>().enabled = true;
		goPlayerDown.GetComponent<TweenPosition>().ResetToBeginning();	
		goPlayerUp.GetComponent<TweenPosition>().ResetToBeginning();	
	}
}
