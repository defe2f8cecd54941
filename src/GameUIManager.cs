/*
 * Converts between screen pixels and the world units of the orthographic main camera, and uses
 * that to place UI objects at screen edges, scale sprites to fill the screen and tile background
 * patterns. SetUIObject must run first: it records screen size, aspect and camera size in fields
 * that SetPosition, GetUIObjPosScreen, FixSpriteScale and SetPatternBG all read. GameUI components
 * carry the per-object anchor and offsets, which SetPositionUIObj writes before calling
 * SetPosition. A single instance is reached through GetInstance.
 */
using UnityEngine;
using System.Collections;

public class GameUIManager : MonoBehaviour {

	private static volatile GameUIManager instance;
	
	public float fScreenWidth;
	public float fScreenHeight;
	public float fScreenRate;
	public float fMouseWidth;
	public float fMouseHeight;
	
	public float fCamSizeRate;
	
	public Vector3 vDefaultSize = new Vector3( 480f, 800f, 0);
	
	private float fUIMaxWidth = 720f;
	private float fUIMaxHeight = 1280f;
	
	public Camera mainCamera;
	public float fCamSize;
	
	public GameObject goUIUserInfo;
	public GameObject goUIAPBP;
	public GameObject goUIMainMenu;
	public GameObject goUIFriends;
	
	public GameObject goUITopBarImg;
	
	private string sDebug = string.Empty;
	
	private GameUIManager()
	{}
	
	public static GameUIManager GetInstance{
		
		get
		{
			// An instance already in the scene is reused; only when none exists is a new
			// GameObject created to hold one.
			if(instance == null){
				instance = FindObjectOfType(typeof(GameUIManager)) as GameUIManager;
			}
			
			if(instance == null){
				GameObject go = new GameObject("GameUIManager");
				instance = go.AddComponent(typeof(GameUIManager)) as GameUIManager;				
			}
			
				
			return instance;
		}
	}
	
	
	void Start () {
	}
	
	/// <summary>
	/// Worked values for a 480x800 screen and camera size 4: fScreenRate 0.6, fCamSizeRate 100
	/// pixels per world unit, fMouseHeight 8 and fMouseWidth 4.8 world units, which is the full
	/// visible area.
	/// </summary>
	public IEnumerator SetUIObject(){
		
		fScreenWidth = Screen.width;
		fScreenHeight = Screen.height;
		
		fScreenRate = fScreenWidth/fScreenHeight;
		
		// Requires an object named Main Camera with a Camera component; its size is read as an
		// orthographic half-height.
		mainCamera = GameObject.Find ("Main Camera").GetComponent<Camera>();
		fCamSize = mainCamera.orthographicSize;
		fCamSizeRate = fScreenHeight / 2 / fCamSize;
		
		fMouseHeight = fCamSize * 2;
		fMouseWidth = fScreenRate * fMouseHeight;
		
		mainCamera.orthographicSize = fCamSize;
		
		fCamSizeRate = fScreenHeight / 2 / fCamSize;
		
		yield return true;
	}
	
	
	/// <summary>
	/// Returns a camera size large enough for the largest UI (720x1280 pixels scaled by
	/// fCamSizeRate) to fit the matching screen dimension. With a screen 800 high and size 400,
	/// fCamSizeRate is 1 and the UI is 1280 high, so it overflows and the size grows to
	/// 400*1280/800 = 640. With size 800 the UI is 640 high, fits, and 800 is returned unchanged.
	/// </summary>
	float CheckUIPosition(){
		float fcam = fCamSize;
		float UIWidth		= fUIMaxWidth * fCamSizeRate;
		float UIHeight		= fUIMaxHeight * fCamSizeRate;
		float blankWidth = 0, blankHeight = 0;
		float UImaxbreadth = 0, UImaxvertical = 0, blank = 0;
		
		if(UIWidth < UIHeight)
		{
			UImaxbreadth 	= UIHeight + blankHeight ;
			UImaxvertical 	= fScreenHeight;
		}
		else
		{
			UImaxbreadth	= UIWidth + blankWidth;
			UImaxvertical	= fScreenWidth;
		}
		blank = UImaxvertical - UImaxbreadth;//차이검증 마진	
		if(blank < 0)
		{
			fcam = fcam * UImaxbreadth / UImaxvertical;
		}
		return fcam;
	}
	
	public void SetPosition(GameObject UI){
		
		// The object must carry a GameUI component; its offsets are in world units.
		float xoff = UI.GetComponent<GameUI>().fOffsetX;
		float yoff = UI.GetComponent<GameUI>().fOffsetY;
		float zPos = UI.GetComponent<GameUI>().fOffsetZ;
		// Half the visible width in world units: camera size times the aspect ratio, the same
		// value as fMouseWidth/2.
		float widthHalf = fCamSize * (fScreenWidth/2) / (fScreenHeight/2);
		
		// For the edge anchors, left anchors add the x offset and right anchors subtract it, while
		// bottom anchors add the y offset and top anchors subtract it, so positive offsets move
		// inward. Middle_OffSet uses the offsets as an absolute position, and an anchor with no
		// case leaves the object where it is.
		switch (UI.GetComponent<GameUI>().eAnchorType){
		case EUIAnchorType.Bottom_Left:
			UI.transform.position = new Vector3(-widthHalf+xoff, -fCamSize+yoff, zPos);
			break;
		case EUIAnchorType.Upper_Left:
			UI.transform.position = new Vector3(-widthHalf+xoff, fCamSize-yoff, zPos);
			break;
		case EUIAnchorType.Middle_Left:
			UI.transform.position = new Vector3(-widthHalf+xoff, 0, zPos);
			break;
		case EUIAnchorType.Bottom_Right:
			UI.transform.position = new Vector3(widthHalf-xoff, -fCamSize+yoff, zPos);
			break;
		case EUIAnchorType.Upper_Right:
			UI.transform.position = new Vector3(widthHalf-xoff, fCamSize-yoff, zPos);
			break;
		case EUIAnchorType.Middle_Right:
			UI.transform.position = new Vector3(widthHalf-xoff, 0, zPos);
			break;

		case EUIAnchorType.Bottom_Middle:
			UI.transform.position = new Vector3(0, -fCamSize+yoff, zPos);
			break;
		case EUIAnchorType.Upper_Middle:
			UI.transform.position = new Vector3(0, fCamSize-yoff, zPos);
			break;
		case EUIAnchorType.Middle_OffSet:
			UI.transform.position = new Vector3(xoff, yoff, zPos);
			break;
		}
	}
	
	void Update () {
		
		
	}
	
	/// <summary>
	/// Computes the same edge positions as SetPosition from the visible size, further inset by w
	/// and h, and returns the point without moving anything. Middle_Left and Middle_Right put y at
	/// 0, so h is ignored; Bottom_Middle, Upper_Middle, Middle_OffSet and any other anchor return
	/// the zero vector.
	/// </summary>
	public Vector3 GetUIObjPosScreen(EUIAnchorType anchor,float xoff, float yoff, float zPos, float w, float h){
			
		Vector3 vTemp = Vector3.zero;
		
		switch(anchor)
		{
		case EUIAnchorType.Bottom_Left:
			vTemp = new Vector3( -(fMouseWidth /2) + xoff + w, -(fMouseHeight /2) + yoff + h, zPos);		    
			break;
		case EUIAnchorType.Upper_Left:
			vTemp = new Vector3( -(fMouseWidth /2) + xoff + w, fMouseHeight /2 - yoff - h, zPos);		
			break;
		case EUIAnchorType.Middle_Left:
			vTemp = new Vector3( -(fMouseWidth /2) + xoff + w, 0, zPos);	
			break;
		case EUIAnchorType.Bottom_Right:
			vTemp = new Vector3( fMouseWidth /2 - xoff - w, -(fMouseHeight /2) + yoff + h, zPos);		    
			break;
		case EUIAnchorType.Upper_Right:
			vTemp = new Vector3( fMouseWidth /2 - xoff - w, fMouseHeight /2 - yoff - h, zPos);		
			break;
		case EUIAnchorType.Middle_Right:
			vTemp = new Vector3( fMouseWidth /2 - xoff - w, 0, zPos);	
			break;
		}		
		return vTemp;
	}	
	
	/// <summary>
	/// Scales a sprite so a base size of 480x800 covers the whole visible area: for a 480x800
	/// screen with camera size 4, both factors are 4.8/480 = 8/800 = 0.01.
	/// </summary>
	public void FixSpriteScale(UISprite sp){
		sp.gameObject.transform.localScale = 
			new Vector3(fScreenWidth*(1/fCamSizeRate)/vDefaultSize.x, fScreenHeight*(1/fCamSizeRate)/vDefaultSize.y, 1.0f);		
	}
	
	/// <summary>
	/// Adds a GameUI the first time; a later call on the same child sets the same one again.
	/// </summary>
	public GameObject SetPositionUIObj(GameObject p, string sName, EUIAnchorType eType, float fox, float foy){
		
		// The child is looked up by name under p and must exist.
		GameObject ret = p.transform.FindChild(sName).gameObject;		
		if(!ret.GetComponent<GameUI>())
			ret.AddComponent<GameUI>();
		ret.GetComponent<GameUI>().eAnchorType = eType;
		ret.GetComponent<GameUI>().fOffsetX = fox;
		ret.GetComponent<GameUI>().fOffsetY = foy;
		SetPosition(ret);
		
		return ret;
	}	
	/// <summary>
	/// Same as the overload above but also sets the z offset; the overload above leaves any earlier
	/// z offset in place.
	/// </summary>
	public GameObject SetPositionUIObj(GameObject p, string sName, EUIAnchorType eType, float fox, float foy, float foz){
		
		GameObject ret = p.transform.FindChild(sName).gameObject;		
		if(!ret.GetComponent<GameUI>())
			ret.AddComponent<GameUI>();
		ret.GetComponent<GameUI>().eAnchorType = eType;
		ret.GetComponent<GameUI>().fOffsetX = fox;
		ret.GetComponent<GameUI>().fOffsetY = foy;
		ret.GetComponent<GameUI>().fOffsetZ = foz;
		SetPosition(ret);
		
		return ret;
	}
	
	/// <summary>
	/// Tiles goPat over the screen in the parent's local space, treating one local unit as one
	/// pixel and starting at the upper-left corner. The count per axis is the whole number of tiles
	/// that fit plus one, so the far edge is covered: a 480-wide screen with 100-pixel tiles gives
	/// 5 columns spanning 500.
	/// </summary>
	public void SetPatternBG(GameObject parent, GameObject goPat, float fPatSize){
		
		int nX = (int)(fScreenWidth / fPatSize) + 1;
		int nY = (int)(fScreenHeight / fPatSize) + 1;
				
		goPat.transform.localPosition = 
			new Vector3(-(fScreenWidth/2) + fPatSize/2, 
						fScreenHeight/2 - fPatSize/2, 1f);
		
		
		for(int x = 0; x < nX; x++){
			for(int y = 0; y < nY; y++){
				// goPat itself serves as the upper-left tile, so no copy is made for it; it is
				// moved but not reparented.
				if(x==0 && y==0)
					continue;
					
				GameObject go = Instantiate(goPat) as GameObject;
				// The clone is parented before its local position is set, so the position is
				// relative to parent.
				go.transform.parent = parent.transform;
				go.transform.localPosition = 
					new Vector3(-(fScreenWidth/2) + fPatSize/2 + (fPatSize) * x, 
								fScreenHeight/2 - fPatSize/2 - (fPatSize) * y, 1f);
			}
		}
	}
	/// <summary>
	/// Same tiling as the overload above, with the depth taken from fz instead of 1.
	/// </summary>
	public void SetPatternBG(GameObject parent, GameObject goPat, float fPatSize, float fz){
		
		int nX = (int)(fScreenWidth / fPatSize) + 1;
		int nY = (int)(fScreenHeight / fPatSize) + 1;
				
		goPat.transform.localPosition = 
			new Vector3(-(fScreenWidth/2) + fPatSize/2, 
						fScreenHeight/2 - fPatSize/2, fz);
		
		
		for(int x = 0; x < nX; x++){
			for(int y = 0; y < nY; y++){
				if(x==0 && y==0)
					continue;
					
				GameObject go = Instantiate(goPat) as GameObject;
				go.transform.parent = parent.transform;
				go.transform.localPosition = 
					new Vector3(-(fScreenWidth/2) + fPatSize/2 + (fPatSize) * x, 
								fScreenHeight/2 - fPatSize/2 - (fPatSize) * y, fz);
			}
		}
	}
}
