/*
 * Drives the dialogs through their managers and through host commands (tap, wait, gui), then
 * checks the scene by object names, active flags, label texts and scales. A Receiver records
 * whatever a dialog delivers to the method names passed as strings, and delegate answers go into
 * plain lists. Each test compares these lists whole and in order.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Message boxes, the speech bubble, the popup queue and the rating prompt, over MenuScene.</summary>
public class DialogTests : GameTest
{
	/// <summary>Records what a dialog sends to its target.</summary>
	public class Receiver : MonoBehaviour
	{
		public List<object> received = new List<object>();
		void Answer(bool bOK) { received.Add(bOK); }
		/// <summary>
		/// A null parameter is stored as "pressed", which lets the popup test tell a button sent
		/// with no parameter from one sent with "no".
		/// </summary>
		void Pressed(object param) { received.Add(param ?? "pressed"); }
		void QueueDone() { received.Add("done"); }
	}

	static Receiver NewReceiver() { return new GameObject("Receiver").AddComponent<Receiver>(); }

	static bool Active(string box, string child) { return GameObject.Find(box).transform.FindChild(child).gameObject.activeSelf; }

	public DialogTests() { Run(""); }

	[Fact]
	public void MessageBoxStylesShowTheirButtons()
	{
		string[] buttons = { "Button_OK", "Button_OKCancel_OK", "Button_OKCancel_Cancel" };
		MBStyle[] styles = { MBStyle.Wait, MBStyle.OK, MBStyle.OK_Cancel };
		// Row s gives the expected active flags for styles[s], in buttons order: Wait shows none,
		// OK shows only its single button, and OK_Cancel shows both of its own.
		bool[][] shown = { new[] { false, false, false }, new[] { true, false, false }, new[] { false, true, true } };
		for (int s = 0; s < styles.Length; s++)
		{
			// Only the OK pass (s == 1) names a sprite. The check after the loop shows that the
			// later null sprite leaves that one in place.
			MessageBoxManager.GetInstance.Show(styles[s], "Message " + s, s == 1 ? "talkingcat_smile" : null);
			Assert.Equal("Message " + s, Text("Label_Message"));
			for (int b = 0; b < buttons.Length; b++)
				Assert.Equal(shown[s][b], Active("MainMessageBox", buttons[b]));
		}
		Assert.Equal("talkingcat_smile", GameObject.Find("MainMessageBox").transform.FindChild("TextureManager").GetComponent<UISprite>().spriteName);

		MessageBoxManager.GetInstance.Hide();
		Assert.Null(GameObject.Find("MainMessageBox"));
	}

	[Fact]
	public void MessageBoxButtonsHideTheBoxAndAnswerTheTargetAndTheDelegate()
	{
		Receiver receiver = NewReceiver();
		MessageBoxManager.GetInstance.Show(MBStyle.OK_Cancel, "Sure?", receiver.gameObject, "Answer");
		// Tapping OK closes the box and sends true to the target's Answer.
		Run("tap Button_OKCancel_OK");
		Assert.Null(GameObject.Find("MainMessageBox"));
		Assert.Equal(new object[] { true }, receiver.received);
		// A box added with no target sends nothing, so the list still holds only the first true.
		MessageBoxManager.GetInstance.AddMessageBox(MBStyle.OK, "Later");
		Run("tap Button_OK");
		Assert.Equal(new object[] { true }, receiver.received);

		List<bool> answers = new List<bool>();
		// The delegate overload answers through the callback only: Cancel passes false and the
		// Receiver gets nothing.
		MessageBoxManager.GetInstance.Show(MBStyle.OK_Cancel, "Sure?", answers.Add);
		Run("tap Button_OKCancel_Cancel");
		Assert.Equal(new[] { false }, answers);
		Assert.Equal(new object[] { true }, receiver.received);

		MessageBoxManager.GetInstance.Show(MBStyle.OK_Cancel, "First", answers.Add);
		// The added box is named MessageBox_1 for index 0. One tap of its OK closes it and the
		// main box and answers each with true, the main box's delegate included.
		int index = MessageBoxManager.GetInstance.AddMessageBox(MBStyle.OK, "Second", receiver.gameObject, "Answer");
		Run("tap Button_OK");
		Assert.Null(GameObject.Find("MessageBox_1"));
		Assert.Null(GameObject.Find("MainMessageBox"));
		Assert.Equal(new[] { false, true }, answers);
		Assert.Equal(new object[] { true, true }, receiver.received);
		Assert.Equal(0, index);
	}

	[Fact]
	public void AddedBoxesStackBelowTheLowestAndHiddenOnesAreReused()
	{
		MessageBoxManager manager = MessageBoxManager.GetInstance;
		// Indices start at 0 and each box is named for its index plus one. Its z drops by 5 per
		// box, so index 0 sits at -5 and index 1 at -10.
		Assert.Equal(0, manager.AddMessageBox(MBStyle.OK, "a"));
		Assert.Equal(1, manager.AddMessageBox(MBStyle.OK, "b"));
		Assert.Equal(-5f, GameObject.Find("MessageBox_1").transform.localPosition.z);
		Assert.Equal(-10f, GameObject.Find("MessageBox_2").transform.localPosition.z);

		manager.RemoveMessageBox(0);
		Assert.Null(GameObject.Find("MessageBox_1"));
		// An index with no box is ignored rather than throwing, since the test goes on.
		manager.RemoveMessageBox(5);

		// The freed index 0 is handed out again, but its box goes below the lowest one still shown
		// (-10 - 5 = -15) rather than back to -5. No third object is made.
		Assert.Equal(0, manager.AddMessageBox(MBStyle.OK_Cancel, "c"));
		Assert.Equal("c", GameObject.Find("MessageBox_1").GetComponent<MessageBox>().labelMessage.text);
		Assert.Equal(-15f, GameObject.Find("MessageBox_1").transform.localPosition.z);
		Assert.Null(GameObject.Find("MessageBox_3"));

		manager.RemoveMessageBox(0);
		manager.RemoveMessageBox(1);
		Assert.Equal(0, manager.AddMessageBox(MBStyle.OK, "d"));
		Assert.Equal(-5f, GameObject.Find("MessageBox_1").transform.localPosition.z);
	}

	[Fact]
	public void SpeechBubbleShowsItsButtonOnlyForLabelButtonAndAnswersTrue()
	{
		Receiver receiver = NewReceiver();
		PopupBoxManager.GetInstance.Show(PopupStyle.Label, "Hello", "unused");
		Run("wait 0.5");
		Assert.Equal("Hello", Text("LabelSpeech"));
		Assert.Null(GameObject.Find("ButtonSpeechBubble"));
		Assert.Equal(Vector3.one, GameObject.Find("PanelPopupBox").transform.localScale);

		PopupBoxManager.GetInstance.Show(PopupStyle.LabelButton, "Ready?", "Go", receiver.gameObject, "Answer");
		Assert.Equal("Go", GameObject.Find("ButtonSpeechBubble").GetComponentInChildren<UILabel>().text);
		// The tap answers true, and the bubble scales back to zero within half a second.
		Run("tap ButtonSpeechBubble\nwait 0.5");

		Assert.Equal(new object[] { true }, receiver.received);
		Assert.Equal(Vector3.zero, GameObject.Find("PanelPopupBox").transform.localScale);
	}

	[Fact]
	public void PopupQueueShowsLowestPriorityFirstAndSendsAfterClosing()
	{
		Receiver receiver = NewReceiver();
		Texture2D image = new Texture2D(4, 4);
		// Three entries are queued: one with no number, one with 50 and one with 100. The one with
		// 100 is shown first, then 50, then the unnumbered one.
		PopupManager.Add(EPopupManagerSkinType.NORMAL, new CPopupManagerContent("Normal", "two buttons"),
			new CPopupManagerButton("Yes", receiver.gameObject, "Pressed"), new CPopupManagerButton("No", receiver.gameObject, "Pressed", "no"));
		PopupManager.Add(EPopupManagerSkinType.BEAUTIFUL, 50, new CPopupManagerContent("Pretty", "picture", image));
		PopupManager.Add(EPopupManagerSkinType.WARNING, 100, new CPopupManagerContent("Careful", "one button"), new CPopupManagerButton("OK", receiver.gameObject, "Pressed"));
		PopupManager.Play(receiver.gameObject, "QueueDone");
		Run("wait 0.5");

		Assert.Equal("Careful", Text("Label_Title"));
		Assert.Equal("one button", Text("Label_Message"));
		Assert.Equal("OK", GameObject.Find("Button_First").GetComponentInChildren<UILabel>().text);
		Assert.NotNull(GameObject.Find("Panel_WARNING_STYLE2_TITLE_MESSAGE_BUTTON"));
		PopupManager.ButtonFunction();
		Assert.True(Find<UICamera>("UICamera").enabled);
		Run("tap Button_First");
		// A button's message waits until the popup has closed: nothing arrives at the tap, and
		// "pressed" arrives half a second later.
		Assert.Empty(receiver.received);
		Run("wait 0.5");
		Assert.Equal(new object[] { "pressed" }, receiver.received);

		Assert.NotNull(GameObject.Find("Panel_BEAUTIFUL_STYLE4_TITLE_MESSAGE_IMAGE"));
		Assert.Same(image, GameObject.Find("Texture").GetComponent<UITexture>().mainTexture);
		Run("wait 2");
		Assert.Null(GameObject.Find("Panel_BEAUTIFUL_STYLE4_TITLE_MESSAGE_IMAGE"));

		Assert.Equal("No", GameObject.Find("Button_Second").GetComponentInChildren<UILabel>().text);
		Run("tap Button_Second\nwait 0.5");
		// "done" comes after the last popup closes, behind the button answers, and IsShowNow is
		// then false.
		Assert.Equal(new object[] { "pressed", "no", "done" }, receiver.received);
		Assert.False(PopupManager.IsShowNow);
		Assert.NotSame(image, GameObject.Find("PopupManager(Clone)").GetComponent<PopupManager>()._DefaultMaterial.mainTexture);
	}

	[Fact]
	public void PopupTestButtonsAddPlayAndStop()
	{
		// The gui commands press the host-drawn test buttons: Add queues a sample popup and Play
		// starts the queue.
		Run("gui Add ButtonStyle\ngui Play\nwait 0.5");
		Assert.Equal("Title 0", Text("Label_Title"));
		Run("tap Button_First\nwait 0.5");
		Assert.Contains("PopupManager : CALLBACK!!!!!!", Output);

		// Stop, pressed 0.2 s after Play, leaves no panel shown and disables the manager
		// component.
		Run("gui Add Style1\ngui Play\nwait 0.2\ngui Stop");
		Assert.Null(GameObject.Find("Panel_NORMAL_STYLE1_TITLE_MESSAGE"));
		Assert.False(GameObject.Find("PopupManager(Clone)").GetComponent<PopupManager>().enabled);
	}

	[Fact]
	public void RatingOkOpensTheStoreAndCancelOpensNothing()
	{
		RatingManager.GetInstance.Show();
		Run("tap Button_OKCancel_Cancel");
		Assert.DoesNotContain("[open url]", Output);

		RatingManager.GetInstance.Show();
		Assert.Equal("please rate us,then you'll get better service.", Text("Label_Message"));
		// OK writes the store page address to the captured console after "[open url]".
		Run("tap Button_OKCancel_OK");
		Assert.Contains("[open url] https://play.google.com/store/apps/details?id=com.drarora.speedtouch", Output);
	}
}
