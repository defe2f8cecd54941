using UnityEngine;

public class ResultWindow : MonoBehaviour {
	public UILabel goFinalScore;
	public UILabel goScore;
	public UILabel goTimeBonus;
	public UILabel goPlayingtime;
	public UILabel goPlayingScore;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Runs on every activation, so the panel re-copies the latest in-game labels each time it is
	/// shown.
	/// </summary>
	void OnEnable(){
		goScore.text = goPlayingScore.text;
		// The time bonus label shows the playing time text as is, with no conversion.
		goTimeBonus.text = goPlayingtime.text;
		goFinalScore.text = "Temporary";
	}
}
