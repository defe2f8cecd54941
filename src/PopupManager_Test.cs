/*
 * Debug GUI that queues either a NORMAL popup with two buttons or a NORMAL popup with only a
 * message. Titles are numbered with a running count. It also starts or stops the queue, and both
 * buttons of the first kind send TEST back to this object.
 */
using UnityEngine;

public class PopupManager_Test : MonoBehaviour {
	
	int Count = 0;
	public Texture2D _texTEST;
	
	void OnGUI()
	{
		if(GUI.Button(new Rect(10f, 10f, 100, 30), "Add ButtonStyle"))
		{
			PopupManager.Add(EPopupManagerSkinType.NORMAL, new CPopupManagerContent("Title " + Count.ToString(), "Message!!!!!!!"),
				new CPopupManagerButton("OK", this.gameObject, "TEST"), new CPopupManagerButton("C", this.gameObject, "TEST"));
			Count++;
		}
		if(GUI.Button(new Rect(110f, 10f, 100, 30), "Add Style1"))
		{
			PopupManager.Add(EPopupManagerSkinType.NORMAL, new CPopupManagerContent("T", "Title Only " + Count.ToString()));
			Count++;
		}
		
		if(GUI.Button(new Rect(10, 40f, 200, 30), "Play"))
		{
			PopupManager.Play ();
		}
		if(GUI.Button(new Rect(10, 70f, 200, 30), "Stop"))
		{
			PopupManager.Stop ();
		}
	}
	
	
	void TEST()
	{
		Debug.Log("PopupManager : CALLBACK!!!!!!");
	}
}
