/*
 * Reacts to a retry answer by restarting play on yes, or by loading the menu scene on no.
 */
using UnityEngine;

public class GameStatusManager : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	}

	void Retry(bool bOK)
	{
		if (bOK)
		{
			GameObject System = GameObject.Find ("System");
			MessageBoxManager.GetInstance.Hide ();
			// Play restarts by running the System object's BlockManager Start again as a
			// coroutine.
			StartCoroutine(System.GetComponent<BlockManager>().Start());
		}
		else
		{
			StartCoroutine(SBSceneManager.GetInstance.ChangeScene(SceneType.MenuScene));
		}
	}
}
