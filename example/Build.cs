// Small helpers the host's scene and prefab builders share.
using UnityEngine;

namespace Example
{
	static class Build
	{
		public static GameObject Obj(string name, GameObject parent = null, bool active = true)
		{
			GameObject go = new GameObject(name);
			if (parent != null)
				go.transform.parent = parent.transform;
			if (!active)
				go.SetActive(false);
			return go;
		}

		public static UILabel Label(string name, GameObject parent, string text = "")
		{
			UILabel label = Obj(name, parent).AddComponent<UILabel>();
			label.text = text;
			return label;
		}

		/// <summary>
		/// Tween relies on this: every tween it makes starts disabled and waits to be played.
		/// </summary>
		public static T Disabled<T>(GameObject go) where T : Behaviour
		{
			T component = go.AddComponent<T>();
			component.enabled = false;
			return component;
		}

		/// <summary>A tappable button: a collider and a "Label" child with its text.</summary>
		public static GameObject Button(string name, GameObject parent, string text, bool active = true)
		{
			GameObject button = Obj(name, parent, active);
			button.AddComponent<BoxCollider>();
			Label("Label", button, text);
			return button;
		}

		public static EventDelegate Call(MonoBehaviour target, string method, params object[] args)
		{
			EventDelegate call = new EventDelegate(target, method);
			// Argument i fills parameter i, so there may be no more arguments than the target
			// method takes.
			for (int i = 0; i < args.Length; i++)
				call.parameters[i].obj = args[i];
			return call;
		}

		public static void OnClick(GameObject button, EventDelegate call)
		{
			// Reuses an existing UIButton, so repeated calls on one button add to the same onClick
			// list.
			UIButton uiButton = button.GetComponent<UIButton>() ?? button.AddComponent<UIButton>();
			uiButton.onClick.Add(call);
		}

		public static T Tween<T>(GameObject go, float duration) where T : UITweener
		{
			T tween = Disabled<T>(go);
			tween.duration = duration;
			return tween;
		}
	}
}
