using UnityEngine;

public class buttononoff : MonoBehaviour {
	public UIButton[] uibuttons;


	//---각 매뉴가 오픈되는 순서
	public int[] nUnlockLevel;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	/// <summary>
	/// nUnlockLevel is indexed in step with uibuttons, so it needs at least as many entries. Every
	/// button needs a child named "Lock", which stays visible until the player's level reaches that
	/// button's entry.
	/// </summary>
	public void UpdateMenuvisibility()
	{
		for (int i = 0; i<uibuttons.Length; i++)
		{
			if(CheckEnoughLevel(i))
			{
				uibuttons[i].gameObject.transform.FindChild("Lock").gameObject.SetActive(false);
			}
			else
			{
				uibuttons[i].gameObject.transform.FindChild("Lock").gameObject.SetActive(true);
			}
		}
	}
		
	public bool CheckEnoughLevel(int nMenuOrder)
	{
		if( UserInfoManager.GetInstance.MyRecord.Level >= nUnlockLevel[nMenuOrder] )
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
