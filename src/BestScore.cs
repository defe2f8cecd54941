using UnityEngine;
using System;

/// <summary>
/// Shows the saved record's score and raises it when a higher score is reached. The label always
/// holds an integer, because GameSystem parses it every frame. The saved record itself is left to
/// the stage result.
/// </summary>
public class BestScore : MonoBehaviour {

	public UILabel labelCurrentScore;

	void Start () {
		labelCurrentScore.text = UserInfoManager.GetInstance.MyRecord.nRecord.ToString();
	}

	public void UpdateBestScore(int nScore)
	{
		if(nScore > Convert.ToInt32(labelCurrentScore.text))
		{
			labelCurrentScore.text = nScore.ToString();
		}
	}
}
