// Replacement for the NGUI widget kit's widgets (UIWidget, UILabel, UISprite, UITexture, UIPanel,
// UIRoot, UIButton, UICamera) and NGUITools, written from the game's calls. Nothing is drawn; the
// host's `show` prints the texts, sprite names and colours.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
}

public class UITexture : UIWidget
{
	Texture texture;
	public Material material;

	/// <summary>The texture given here, else the material's.</summary>
	public Texture mainTexture
	{
		get { return texture != null ? texture : material != null ? material.mainTexture : null; }
		set { texture = value; }
	}
}

public class UIPanel : MonoBehaviour
{
}

public class UIRoot : MonoBehaviour
{
	public int manualWidth = 720;
	public int manualHeight = 1280;
}

public class UICamera : MonoBehaviour
{
}

/// <summary>Runs its onClick delegates when clicked.</summary>
public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick()
	{
		if (enabled)
			EventDelegate.Execute(onClick);
	}
}

public static class NGUITools
{
	public static void DestroyChildren(Transform t)
	{
		foreach (Transform child in t)
			Object.Destroy(child.gameObject);
	}
}
