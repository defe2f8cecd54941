/*
 * Finds the ranking grid and a ToggleButton at start, and Deletelist removes every child of that
 * grid.
 */
using UnityEngine;
using System.Collections;

public class CreateRankingList : MonoBehaviour {
	GameObject goParent;
	ToggleButton togglebutton;
	
	
	bool bCompetitorSet;
	// Use this for initialization
	void Start () 
	{
		bCompetitorSet = false;
		goParent = GameObject.Find ("RankingUIGrid");
		togglebutton = GameObject.Find("system").GetComponent<ToggleButton>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator Deletelist() {
		// Destroy takes effect at the end of the frame, so childCount stays fixed during the loop
		// and every child is reached.
		for(var i =0; i < goParent.transform.childCount; ++i)
		{
			Destroy(goParent.transform.GetChild(i).gameObject);
		}
		yield return true;
	}
}
