/*
 * Plays this object's position tween from the start, once in Start and again after
 * UpdateCompetitor has waited for GetCompetitor, which only clears bCompetitorSet, logs and
 * yields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CloseCompetitor : MonoBehaviour {
	
	List<UserFriendRanking> NoPlayingFriends = new List<UserFriendRanking>();
	bool bCompetitorSet;
	string[] FriendList;
	string szCompareFriend;
	
	void Start () 
	{
		bCompetitorSet = false;
		
		DisplayCompetitor();
	}
	
	// Update is called once per frame
	void Update () 
	{		
	}
	public IEnumerator UpdateCompetitor()
	{
		print("updateCompetitor");
		yield return StartCoroutine(GetCompetitor());
		DisplayCompetitor();
		
		yield return true;
	}
	/// <summary>
	/// Returns true for any entry whose szFBID differs from szCompareFriend, so it suits list
	/// filters that keep everyone except that friend.
	/// </summary>
	bool FindNoPlayingFriend(UserFriendRanking uk)
	{
		Debug.Log(uk.szFBID + "비교 요청 fbid");
		Debug.Log(szCompareFriend + "비교 대상 fbid");
		if(uk.szFBID != szCompareFriend) return true;
		return false;
	}
	
	void DisplayCompetitor()
	{
		print("DisplayCompetitor");
			// Rewinding before PlayForward makes each call replay the slide from its beginning.
			gameObject.GetComponent<TweenPosition>().ResetToBeginning();	
			gameObject.GetComponent<TweenPosition>().PlayForward();	
	}
	
	IEnumerator GetCompetitor()
	{
		bCompetitorSet = false;
		
		print("*********여기다가 구글에서 기록을 읽어와서 표시해주는 것으로 수정한다");
		yield return true;
	}

	

	void OnClick()
	{
		if(name =="CloseCompetitor")
		{
			print("invite");
		}
	}

}
