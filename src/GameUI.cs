/*
 * Holds the anchor and offsets that GameUIManager.SetPosition reads to place this object.
 */
using UnityEngine;


public class GameUI : MonoBehaviour {

	public EUIAnchorType eAnchorType;
	
	public float fOffsetX;
	public float fOffsetY;
	public float fOffsetZ;
	public float fMinWidth;
	public float fMinHeight;

	void Start () {
	
	}
	
	void Update () {
		
		
	
	}
}
