/*
 * Checks how touch input from Host reaches buttons, BRInputManager, text windows and dialog
 * answers, one frame at a time. GroupProbe and MenuProbe count the handler calls they receive.
 * reactions turns four strokes into the names of those that reached a probe, so a button of a
 * given reaction type should produce exactly that name. Resume collects the Reaction a dialog
 * sends back to the object it was opened for.
 */
using UnityEngine;
using Xunit;

public class TouchTests : GameTest
{
	// count what reaches them
	private class GroupProbe : ButtonGroup { public int mCount; public override void OnButtonActionHandler(TapBehaviour iTap) { mCount++; } }
	private class MenuProbe : BRMenu { public int mCount; public override void OnButtonActionHandler(BRMenuButton iButton) { mCount++; } }

	// where a dialog's answer goes
	private class Resume : MonoBehaviour { public string mAnswer = ""; private void OnDialogFinish(Reaction iReaction) { mAnswer += iReaction; } }

	// which of down, press, tap (down, held, up on it) and up (down beside, up on it) reached the probe
	private static string reactions(Component iButton, System.Func<int> iCount)
	{
		string lGot = "";
		Vector2 lOn = Game.toScreen(iButton.transform.position);
		// Runs one frame and adds the name only if the probe's count rose during it.
		System.Action<string> lStep = delegate(string iName) { int lBefore = iCount(); run(1); if (iCount() > lBefore) lGot += iName; };
		Host.press(lOn);
		lStep("DOWN");
		lStep("PRESS");
		Host.release();
		lStep("TAP");
		// The finger goes down 200 below the button and is released on it, a stroke that only an
		// UP button should take.
		Host.press(lOn + new Vector2(0, -200));
		run(1);
		Host.move(lOn);
		Host.release();
		lStep("UP");
		// One more frame so the finger is fully up before the next call or assert.
		run(1);
		return lGot;
	}

	[Theory]
	[InlineData(TapTypeBehaviour.ReactionType.TAP)]
	[InlineData(TapTypeBehaviour.ReactionType.DOWN)]
	[InlineData(TapTypeBehaviour.ReactionType.UP)]
	[InlineData(TapTypeBehaviour.ReactionType.PRESS)]
	public void tapTypesPassOnlyTheirReaction(TapTypeBehaviour.ReactionType iType)
	{
		load(Scene.TITLE);
		GroupProbe lGroup = Game.add<GroupProbe>("Group");
		TapTypeBehaviour lTap = Game.button<TapTypeBehaviour>("Tap", lGroup.transform, new Vector3(200, 200, 0));
		lTap.reactionType = iType;
		MenuProbe lMenu = Game.add<MenuProbe>("Menu");
		BRMenuButton lButton = Game.button<BRMenuButton>("Button", lMenu.transform, new Vector3(-200, 200, 0));
		// The cast goes by numeric value, so it relies on the two ReactionType enums lining up.
		lButton.reactionType = (BRMenuButton.ReactionType)iType;
		Assert.Equal(iType.ToString(), reactions(lTap, delegate { return lGroup.mCount; }));
		Assert.Equal(iType.ToString(), reactions(lButton, delegate { return lMenu.mCount; }));
	}

	[Fact]
	public void inputManagerFollowsTheFinger()
	{
		load(Scene.MAIN);
		BRInputManager lInput = BRInputManager.GetInstance();
		BRInputManager.Touch lTouch = BRInputManager.Touch.DEFAULT;
		string lPhases = "";
		// Adds the phase name, or "none" when getTouch reports no touch.
		System.Action lStep = delegate { run(1); lPhases += (lInput.getTouch(out lTouch) ? lTouch.Phase.ToString() : "none") + " "; };
		Host.press(new Vector2(100, 100));
		lStep();
		Host.move(new Vector2(150, 120));
		lStep();
		// (150, 120) - (100, 100) gives (50, 20).
		Assert.Equal(new Vector2(50, 20), lTouch.DeltaPosition);
		lStep();
		Host.release();
		lStep();
		lStep();
		// The frame with no move gives Stationary, the release gives Ended, and the frame after
		// that has no touch.
		Assert.Equal("Began Moved Stationary Ended none ", lPhases);
	}

	[Fact]
	public void commentOpensTheTextWindow()
	{
		load(Scene.MAIN);
		run(10);
		// With nothing selected, tapping the item gimmick only shows its tappedComment.
		tap(gimmick<Gimmick_UseItem>(5, new Vector3(0, 0, 90), delegate(Gimmick_UseItem iGimmick) { iGimmick.useItemID = 2; iGimmick.tappedComment = "The drawer is locked."; }));
		TextWindow lWindow = (TextWindow)Object.FindObjectOfType(typeof(TextWindow));
		Assert.True(UIWindowManager.GetInstance().isOpen());
		Assert.Equal("The drawer is locked.", lWindow.textBox.GetComponent<TextMesh>().text);
		// an open window takes the flicks: sideways nothing, down closes it
		run(1);
		flick(-400, 0);
		Assert.True(UIWindowManager.GetInstance().isOpen());
		flick(0, -400);
		Assert.False(UIWindowManager.GetInstance().isOpen());
		Assert.Equal("Wall_1", currentView());
	}

	[Theory]
	[InlineData(ResponseType.YES_OR_NO, "Button_Yes", Reaction.YES, 2)]
	[InlineData(ResponseType.YES_OR_NO, "Button_No", Reaction.NO, 2)]
	[InlineData(ResponseType.OK, "Button_OK", Reaction.OK, 1)]
	[InlineData(ResponseType.CLOSE, "Button_Close", Reaction.CLOSE, 1)]
	public void windowButtonsAnswerTheResumeObject(ResponseType iType, string iButton, Reaction iReaction, int iShown)
	{
		load(Scene.MAIN);
		run(10);
		Resume lResume = Game.add<Resume>("Resume");
		UIWindowManager.GetInstance().openTextWindow(lResume.gameObject, "Leave the room?");
		TextWindow lWindow = (TextWindow)Object.FindObjectOfType(typeof(TextWindow));
		// what the prefab holds: the buttons apart, each with a box
		Transform[] lButtons = { lWindow.Button_Close, lWindow.Button_Yes, lWindow.Button_No, lWindow.Button_OK };
		for (int i = 0; i < 4; i++)
		{
			lButtons[i].localPosition = new Vector3(-150 + 100 * i, -100, -1);
			lButtons[i].gameObject.AddComponent<BoxCollider>().size = new Vector3(80, 80, 1);
		}
		lWindow.open(lResume.gameObject, iType, Vector3.zero);
		run(2);
		// Two buttons are active for YES_OR_NO and one for OK or CLOSE.
		Assert.Equal(iShown, System.Array.FindAll(lButtons, delegate(Transform iOne) { return iOne.gameObject.activeSelf; }).Length);
		// a finger that goes down beside the button answers nothing
		Transform lButton = lWindow.transform.Find(iButton);
		// Down 200 above the button, then moved onto it and released.
		Host.press(Game.toScreen(lButton.position + new Vector3(0, 200, 0)));
		run(1);
		Host.move(Game.toScreen(lButton.position));
		Host.release();
		run(3);
		Assert.Equal("", lResume.mAnswer);
		tap(lButton);
		run(2);
		// The answer arrives through OnDialogFinish on the object passed to open.
		Assert.Equal(iReaction.ToString(), lResume.mAnswer);
		Assert.False(lWindow.gameObject.activeSelf);
	}
}
