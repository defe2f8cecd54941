// The prefabs the game loads by name, built in code with just the objects, components, names,
// fields and wiring the scripts look up.
using UnityEngine;
using static Example.Build;

namespace Example
{
	static class Prefabs
	{
		/// <summary>
		/// Registering only stores each builder; it runs when its path is first loaded, and later
		/// loads return that same object.
		/// </summary>
		public static void Register()
		{
			Engine.RegisterPrefab("Prefab/Blocks", () => Obj("Blocks"));
			Engine.RegisterPrefab("Prefab/Block", Block);
			Engine.RegisterPrefab("Prefab/basicScore", () => ScoreLabel("basicScore"));
			Engine.RegisterPrefab("Prefab/ScoreBooster", () => ScoreLabel("ScoreBooster"));
			Engine.RegisterPrefab("Prefab/GooglePlayService", () => Obj("GooglePlayService").AddComponent<GooglePlayService>().gameObject);
			Engine.RegisterPrefab("MessageBoxManager", MessageBoxManager);
			Engine.RegisterPrefab("MessageBox", MessageBox);
			Engine.RegisterPrefab("PopupBoxManager", PopupBoxManager);
			Engine.RegisterPrefab("PopupManager", PopupManager);
			Engine.RegisterPrefab("SystemUI", SystemUI);
			Engine.RegisterPrefab("contents", Contents);
			Engine.RegisterPrefab("Sound/SoundPrefab/MainMusic", () => Obj("MainMusic").AddComponent<AudioSource>().gameObject);
			Engine.RegisterPrefab("Prefab/NPC/mon_goblinWizard", () => Obj("mon_goblinWizard"));
		}

		/// <summary>A block: sprite, hidden bomb sprite, collider, fall/shrink/spin tweens, tap receiver.</summary>
		static GameObject Block()
		{
			GameObject block = Obj("Block");
			UISprite sprite = block.AddComponent<UISprite>();
			BlockData data = block.AddComponent<BlockData>();
			data._uisprite = sprite;
			data._ShakeBlock = block.AddComponent<ShakeBlock>();
			data._BombSprite = Obj("Bomb", block).AddComponent<UISprite>();
			data._BombSprite.spriteName = "Bomb";
			data._BombSprite.enabled = false;
			// Sized to the 100-unit block that GameScene sets as nBlockSize, so a tap anywhere on
			// the block hits.
			block.AddComponent<BoxCollider>().size = new Vector3(100, 100, 0);
			Tween<TweenPosition>(block, 0.5f);
			Tween<TweenScale>(block, 0.3f);
			// The spin ends at 180 degrees about z, half a turn.
			Tween<TweenRotation>(block, 0.3f).to = new Vector3(0, 0, 180);
			block.AddComponent<ButtonEventReceiver>();
			return block;
		}

		static GameObject ScoreLabel(string name)
		{
			GameObject label = Obj(name);
			label.AddComponent<UILabel>();
			// The score label grows from nothing, drifts and fades to alpha 0, all over 0.5 s.
			Tween<TweenPosition>(label, 0.5f);
			Tween<TweenScale>(label, 0.5f).from = Vector3.zero;
			TweenAlpha alpha = Tween<TweenAlpha>(label, 0.5f);
			alpha.to = 0f;
			return label;
		}

		static GameObject MessageBoxManager()
		{
			GameObject root = Obj("MessageBoxManager");
			MessageBoxManager manager = root.AddComponent<MessageBoxManager>();
			manager.panelParent = Obj("Panel", root).AddComponent<UIPanel>();
			return root;
		}

		/// <summary>Hidden until shown; its buttons are its direct children, as MessageBoxEventReceiver expects.</summary>
		static GameObject MessageBox()
		{
			GameObject root = Obj("MessageBox", null, false);
			MessageBox box = root.AddComponent<MessageBox>();
			box.labelMessage = Label("Label_Message", root);
			box.goOK = Button("Button_OK", root, "OK");
			box.goOKCancel_OK = Button("Button_OKCancel_OK", root, "OK");
			box.goOKCancel_Cancel = Button("Button_OKCancel_Cancel", root, "Cancel");
			foreach (GameObject button in new[] { box.goOK, box.goOKCancel_OK, box.goOKCancel_Cancel })
				button.AddComponent<MessageBoxEventReceiver>();
			Obj("TextureManager", root).AddComponent<UISprite>().spriteName = "talkingCat";
			return root;
		}

		static GameObject PopupBoxManager()
		{
			GameObject root = Obj("PopupBoxManager");
			root.AddComponent<PopupBoxManager>();
			GameObject panel = Obj("PanelPopupBox", Obj("Anchor", Obj("Camera", root)));
			panel.AddComponent<UIPanel>();
			Tween<TweenScale>(panel, 0.3f).from = Vector3.zero;
			GameObject bubble = Obj("SpeechBubble", panel);
			Label("LabelSpeech", bubble);
			Label("LabelSpeechJap", bubble);
			Button("ButtonSpeechBubble", bubble, string.Empty).AddComponent<PopupBoxEventReceiver>();
			return root;
		}

		/// <summary>
		/// One hidden panel per skin and style, each with two tweens of each kind (open, close). The
		/// scale tweens carry the callbacks; the buttons start the close tweens.
		/// </summary>
		static GameObject PopupManager()
		{
			GameObject root = Obj("PopupManager");
			// Added disabled: it gets no OnEnable or Update until something enables it.
			PopupManager manager = Disabled<PopupManager>(root);
			GameObject camera = Obj("UICamera", root);
			camera.AddComponent<UICamera>();
			camera.AddComponent<Camera>();
			manager._goUICameraPopupManager = camera;
			manager._DefaultTexture = new Texture2D(1, 1) { name = "_DefaultTexture" };
			// Image panels use this material, so their texture is a 1x1 default until one is set.
			manager._DefaultMaterial = new Material(Shader.Find("Unlit/Transparent Colored")) { mainTexture = manager._DefaultTexture };
			manager._goArrUIPanel_NORMAL = Panels(manager, "NORMAL");
			manager._goArrUIPanel_WARNING = Panels(manager, "WARNING");
			manager._goArrUIPanel_BEAUTIFUL = Panels(manager, "BEAUTIFUL");
			return root;
		}

		static GameObject[] Panels(PopupManager manager, string skin)
		{
			// Index i holds the panel of style i, so the style values must run from 0 to 5.
			GameObject[] panels = new GameObject[6];
			for (int style = 0; style < 6; style++)
			{
				EPopupManagerStyle eStyle = (EPopupManagerStyle)style;
				GameObject panel = Obj("Panel_" + skin + "_" + eStyle, manager.gameObject, false);
				panel.AddComponent<UIPanel>();
				// Of each pair the first is the open tween; the second, kept in a local, is the
				// close tween the buttons start.
				Tween<TweenPosition>(panel, 0.3f);
				TweenPosition closePosition = Tween<TweenPosition>(panel, 0.3f);
				TweenScale open = Tween<TweenScale>(panel, 0.3f);
				open.from = Vector3.zero;
				TweenScale close = Tween<TweenScale>(panel, 0.3f);
				close.to = Vector3.zero;
				Tween<TweenRotation>(panel, 0.3f);
				TweenRotation closeRotation = Tween<TweenRotation>(panel, 0.3f);
				Label(global::PopupManager.STR_OBJNAME_LABEL_TITLE, panel);
				Label(global::PopupManager.STR_OBJNAME_LABEL_MESSAGE, panel);

				// STYLE1_TITLE_MESSAGE and STYLE4_TITLE_MESSAGE_IMAGE have no buttons, so their
				// open tween takes the no-button callback.
				bool bNoButton = eStyle == EPopupManagerStyle.STYLE1_TITLE_MESSAGE || eStyle == EPopupManagerStyle.STYLE4_TITLE_MESSAGE_IMAGE;
				open.onFinished.Add(Call(manager, bNoButton ? "OnOpenTweenFinishedNoButton" : "OnOpenTweenFinished"));
				close.onFinished.Add(Call(manager, "OnCloseTweenFinished"));
				// No buttons for those two, 2 for STYLE3_TITLE_MESSAGE_BUTTON_BUTTON and
				// STYLE6_TITLE_MESSAGE_IMAGE_BUTTON_BUTTON, 1 for the rest.
				int nButtons = bNoButton ? 0 : eStyle == EPopupManagerStyle.STYLE3_TITLE_MESSAGE_BUTTON_BUTTON || eStyle == EPopupManagerStyle.STYLE6_TITLE_MESSAGE_IMAGE_BUTTON_BUTTON ? 2 : 1;
				for (int i = 0; i < nButtons; i++)
				{
					GameObject button = Button(i == 0 ? global::PopupManager.STR_OBJNAME_BUTTON_FIRST : global::PopupManager.STR_OBJNAME_BUTTON_SECOND, panel, string.Empty);
					button.AddComponent<PopupManager_ButtonReceiver>();
					// A click plays all three close tweens forward; the close scale tween's
					// callback then reports OnCloseTweenFinished.
					foreach (UITweener tween in new UITweener[] { closePosition, close, closeRotation })
						OnClick(button, Call(tween, "PlayForward"));
				}
				// Every style from STYLE4_TITLE_MESSAGE_IMAGE on gets a texture, which holds only
				// while the image styles are numbered last.
				if (style >= (int)EPopupManagerStyle.STYLE4_TITLE_MESSAGE_IMAGE)
					Obj(global::PopupManager.STR_OBJNAME_TEXTURE, panel).AddComponent<UITexture>().material = manager._DefaultMaterial;
				panels[style] = panel;
			}
			return panels;
		}

		static GameObject SystemUI()
		{
			GameObject root = Obj("SystemUI");
			root.AddComponent<SystemUI>().labelFrame = Label("Label_FPS", root);
			return root;
		}

		static GameObject Contents()
		{
			GameObject marker = Obj("contents");
			marker.AddComponent<UISprite>().spriteName = "finger";
			return marker;
		}
	}
}
