/*
 * Makes an array of sprite buttons act as one single-choice group. ClickToggle turns every sprite
 * white and then the clicked one black, and SetData starts with the first one black.
 */
using UnityEngine;
public class ToggleButton : MonoBehaviour {
	public GameObject[] goToggleButtons;	
	public UILabel[] LabelToggleButtons;	

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void SetData()
	{
		goToggleButtons[0].GetComponent<UISprite>().color = Color.black;
	
		// for debug.
		try
		{
			Debug.Log("첫번째 라벨의 상태" + LabelToggleButtons[1]);
			Debug.Log("두번째 라벨의 상태" + LabelToggleButtons[2]);
		}catch
		{
			LabelToggleButtons[1].text = "No Info";
			LabelToggleButtons[2].text = "No Info";
		}
		
	}
	public void ClickToggle(GameObject gameobject)
	{
		int nClicked = -1;
		for(int i =0; i<goToggleButtons.Length; i++)
		{
			
			if(gameobject.transform.name ==goToggleButtons[i].name )
			{
				nClicked = i;
			
				for(int j =0; j<goToggleButtons.Length; j++)
				{
					goToggleButtons[j].GetComponent<UISprite>().color = Color.white;				
				}
			}

		}
		// Buttons are matched by name, so with duplicate names the last match wins. With no match,
		// nClicked stays -1 and this index throws.
		goToggleButtons[nClicked].GetComponent<UISprite>().color = Color.black;
	}
	
}
