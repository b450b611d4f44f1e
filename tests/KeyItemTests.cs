/*
 * Checks that gimmicks tied to a key item react only when that item is selected in an item slot,
 * driving each one with simulated taps, flicks and frames from the ItemTest base. Each test builds
 * a gimmick by numeric ID at ROOM and fills its item fields in a setup delegate. It taps with
 * nothing or the wrong item selected and asserts nothing happened. Then it selects the right slot
 * and checks the gimmick's finished state, the item's used flag and the slots left. The comment
 * and finished helpers read shared singletons, so their answers depend on the taps made just
 * before.
 */
using UnityEngine;
using Xunit;

public class KeyItemTests : ItemTest
{
	/// <summary>
	/// The single position every gimmick in this class is built at, passed to the base gimmick
	/// helper.
	/// </summary>
	private static readonly Vector3 ROOM = new Vector3(0, 0, 90);

	// the text of the open text window ("" when none is open)
	private static string comment()
	{
		// FindObjectOfType returns null when no TextWindow exists, and Unity's bool conversion of
		// lWindow on the next line also treats a destroyed window as false.
		TextWindow lWindow = (TextWindow)UnityEngine.Object.FindObjectOfType(typeof(TextWindow));
		return lWindow && lWindow.isState(UIWindowState.OPEN) ? lWindow.textBox.GetComponent<TextMesh>().text : "";
	}

	/// <summary>
	/// Looks the gimmick up by ID in the Gimmicks singleton rather than through its component, so
	/// it still answers after the component has been destroyed, as in the first test.
	/// </summary>
	private static bool finished(int iID) { return Gimmicks.GetInstance().GetGimmick(iID).isFinish(); }

	[Fact]
	public void useItemGimmickTakesOnlyItsKeyItem()
	{
		// Battery lands in slot 0 and Curtain in slot 1, as the asserts on selected() and isUsed()
		// below show, so useItemID 1 is met here only by Curtain.
		mainWith("Battery", "Curtain");
		Gimmick_UseItem lGimmick = gimmick<Gimmick_UseItem>(1, ROOM, delegate(Gimmick_UseItem iGimmick) { iGimmick.useItemID = 1; iGimmick.tappedComment = "A rail."; });
		// the wrong item selected
		tap(slot(0));
		tap(lGimmick);
		// One frame lets the text window open before comment() reads it.
		run(1);
		Assert.False(finished(1));
		Assert.Equal("A rail.", comment());
		Assert.Same(item("Battery"), selected());
		Assert.False(item("Battery").isUsed());
		// Closes the text window the failed tap opened, since a down flick closes an open window
		// as TouchTests shows.
		flickDown();
		tap(slot(1));
		tap(lGimmick);
		Assert.True(finished(1));
		Assert.True(item("Curtain").isUsed());
		Assert.Null(selected());
		// slots() lists the names left in the slots separated by spaces, so the used Curtain is
		// gone and only Battery remains.
		Assert.Equal("Battery", slots());
		// Unity's overloaded == is true once the finished gimmick's object has been destroyed.
		Assert.True(lGimmick == null);
		// built again, a finished gimmick goes at once
		lGimmick = gimmick<Gimmick_UseItem>(1, ROOM);
		run(1);
		Assert.True(lGimmick == null);
	}

	// the door asks for its key item and keeps it in hand
	[Fact]
	public void changeSceneGimmickGoesOnWithItsKeyItemKeptInHand()
	{
		mainWith("PhotoFrame");
		Gimmick_ChangeScene_UseItem lDoor = gimmick<Gimmick_ChangeScene_UseItem>(11, ROOM, delegate(Gimmick_ChangeScene_UseItem iGimmick)
		{
			iGimmick.changeScene = Scene.ENDING;
			iGimmick.keyItemStringID = "PhotoFrame";
		});
		tap(lDoor);
		// Sixty frames after a tap with nothing selected, the scene is still MAIN.
		run(60);
		Assert.Equal(Scene.MAIN.ToString(), Host.getSceneName());
		tap(slot(0));
		tap(lDoor);
		// The door accepts the key item yet leaves it in its slot and unused.
		Assert.Equal("PhotoFrame", slots());
		Assert.False(item("PhotoFrame").isUsed());
		runUntil(Scene.ENDING);
	}

	[Fact]
	public void curtainDimsTheView()
	{
		mainWith("Curtain");
		// ViewBrightness gets one empty GameObject for each light and curtain combination, and the
		// asserts below read which of them is active.
		ViewBrightness lView = Game.add<ViewBrightness>("ViewBrightness", null, Vector3.zero, delegate(ViewBrightness iView)
		{
			iView.lightOFF_CurtainOFF = new GameObject("lightOFF_CurtainOFF");
			iView.lightOFF_CurtainON = new GameObject("lightOFF_CurtainON");
			iView.lightON_CurtainOFF = new GameObject("lightON_CurtainOFF");
			iView.lightON_CurtainON = new GameObject("lightON_CurtainON");
		});
		Gimmick_BrightnessCurtain lCurtain = gimmick<Gimmick_BrightnessCurtain>(1, ROOM, delegate(Gimmick_BrightnessCurtain iGimmick) { iGimmick.useItemID = 1; });
		Assert.True(lView.lightON_CurtainOFF.activeSelf);
		tap(slot(0));
		tap(lCurtain);
		// Using the curtain item moves BrightnessManager to light on, curtain on, and the view
		// swaps the active object to match.
		Assert.Equal(BrightnessState.LIGHT_ON_CURTAIN_ON, BrightnessManager.GetInstance().getState());
		Assert.True(lView.lightON_CurtainON.activeSelf);
		Assert.False(lView.lightON_CurtainOFF.activeSelf);
	}

	[Fact]
	public void checkItemGimmickLetsThroughWithItsKeyItem()
	{
		mainWith("TVController");
		Gimmick_ChangeView_CheckItem lGimmick = gimmick<Gimmick_ChangeView_CheckItem>(5, ROOM, delegate(Gimmick_ChangeView_CheckItem iGimmick)
		{
			iGimmick.keyItemID = 3;
			iGimmick.changeViewStringID = "Desk";
			iGimmick.tappedComment = "Locked.";
			iGimmick.itemUseComment = "The remote opens it.";
		});
		tap(lGimmick);
		run(1);
		// Without the key item, the view stays on Wall_1 and tappedComment is shown.
		Assert.Equal("Wall_1", currentView());
		Assert.Equal("Locked.", comment());
		flickDown();
		tap(slot(0));
		tap(lGimmick);
		run(15);
		Assert.Equal("Desk", currentView());
		Assert.Equal("The remote opens it.", comment());
		Assert.True(item("TVController").isUsed());
		// once the key item is used, the way stays open
		flickDown();
		flickDown();
		Assert.Equal("Wall_1", currentView());
		// Nothing is selected now, yet the tap still changes the view, because the key item was
		// used before.
		tap(lGimmick);
		run(15);
		Assert.Equal("Desk", currentView());
	}

	[Fact]
	public void lockedOpenCloseOpensWithItsItemAndStaysUnlocked()
	{
		mainWith("Battery");
		Gimmick_TappedOpenClose_UseItem lBox = gimmick<Gimmick_TappedOpenClose_UseItem>(6, ROOM, delegate(Gimmick_TappedOpenClose_UseItem iGimmick)
		{
			iGimmick.checkItemID = 2;
			iGimmick.openObject = new GameObject("Open");
			iGimmick.closeObject = new GameObject("Closed");
		});
		// Tapped with nothing selected, the box stays shut.
		tap(lBox);
		Assert.False(lBox.isOpen());
		Assert.True(lBox.closeObject.activeSelf);
		tap(slot(0));
		tap(lBox);
		Assert.True(lBox.isOpen());
		Assert.True(lBox.openObject.activeSelf);
		Assert.True(item("Battery").isUsed());
		// Once unlocked, a plain tap with no item closes it again.
		tap(lBox);
		Assert.False(lBox.isOpen());
	}
}
