/*
 * Shows six on-screen toggle buttons that switch groups of scene objects on and off, one flag per
 * assigned GameObject. Each OnGUI pass flips a flag when its button is clicked, then applies every
 * flag to its object and that object's children.
 */
using UnityEngine;

public class FrameTest : MonoBehaviour {

	public GameObject goBackground;
	public GameObject goBillboard;
	public GameObject goBush;
	public GameObject goFence;
	public GameObject goSignboard;
	public GameObject goTree;
	
	private bool bBackground = true;
	private bool bBillboard = true;
	private bool bBush = true;
	private bool bFence = true;
	private bool bSignboard = true;
	private bool bTree = true;

	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnGUI(){
		// Pushes the button column 200 pixels down from the top of the screen.
		GUILayout.Space(200f);
		
		if(GUILayout.Button("BackGround", GUILayout.Width(100f), GUILayout.Height(50f) )){
			bBackground = !bBackground ;
		}
		if(GUILayout.Button("Billboard", GUILayout.Width(100f), GUILayout.Height(50f) )){
			bBillboard = !bBillboard ;
		}
		if(GUILayout.Button("Bush", GUILayout.Width(100f), GUILayout.Height(50f) )){
			bBush = !bBush ;
		}
		if(GUILayout.Button("Fence", GUILayout.Width(100f), GUILayout.Height(50f) )){
			bFence = !bFence ;
		}
		if(GUILayout.Button("Signboard", GUILayout.Width(100f), GUILayout.Height(50f) )){
			bSignboard = !bSignboard;
		}
		if(GUILayout.Button("Tree", GUILayout.Width(100f), GUILayout.Height(50f) )){
			bTree = !bTree ;
		}
		
		
		
		// Unassigned or destroyed objects are skipped; comparing with the current state means
		// SetActiveRecursively runs only after a toggle, not on every OnGUI call.
		if(goBackground && goBackground.active != bBackground )
			goBackground.SetActiveRecursively( bBackground );
		if(goBillboard && goBillboard.active != bBillboard )
			goBillboard.SetActiveRecursively( bBillboard );
		if(goBush && goBush.active != bBush )
			goBush.SetActiveRecursively( bBush );
		if(goFence && goFence.active != bFence )
			goFence.SetActiveRecursively( bFence );
		if(goSignboard && goSignboard.active != bSignboard )
			goSignboard.SetActiveRecursively( bSignboard );
		if(goTree && goTree.active != bTree )
			goTree.SetActiveRecursively( bTree );
	}
}
