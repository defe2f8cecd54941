using UnityEngine;

/// <summary>
/// Called when a stage sets a new record. The scene gives it no buttons to change, so there is
/// nothing to update yet.
/// </summary>
public class ButtonChanger : MonoBehaviour {

	public void UpdateButtonSprite()
	{
	}
}
