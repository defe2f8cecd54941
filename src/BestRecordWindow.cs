using UnityEngine;

/// <summary>
/// The new-record window with its black background behind it.
/// </summary>
public class BestRecordWindow : MonoBehaviour {

	public GameObject	goBlackBackground;
	public UILabel		labelNewRecord;

	/// <summary>
	/// Every child comes back, including the ranking panel that hides itself after each showing.
	/// </summary>
	public void OpenBestscoreWindow()
	{
		goBlackBackground.SetActive(true);
		gameObject.SetActiveRecursively(true);
	}

	public void CloseBestscoreWindow()
	{
		gameObject.SetActive(false);
		goBlackBackground.SetActive(false);
	}
}
