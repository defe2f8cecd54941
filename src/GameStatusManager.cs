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
			// BlockManager.Start runs as a coroutine; a missing System object throws here.
			StartCoroutine(System.GetComponent<BlockManager>().Start());
		}
		else
		{
			// Through SBSceneManager, so it knows the menu is current and a mode button can start
			// GameScene again.
			StartCoroutine(SBSceneManager.GetInstance.ChangeScene(SceneType.MenuScene));
		}
	}
}
