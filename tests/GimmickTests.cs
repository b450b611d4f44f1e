// Room gimmicks: drawer, wooden box, light switch, and gimmicks that follow another's finish
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds its gimmicks by hand in the loaded main room and drives them only through taps,
/// so each assert shows what a player's taps would cause.
/// </summary>
public class GimmickTests : GameTest
{
	public GimmickTests()
	{
		// This runs after the base constructor has reset the engine, so every test gets a fresh
		// main room.
		load(Scene.MAIN);
	}

	// a blank object under a component
	private static GameObject child(Component iParent, string iName)
	{
		// It starts active, and the asserts then read which of these objects a gimmick has turned
		// off or on.
		GameObject lObject = new GameObject(iName);
		lObject.transform.parent = iParent.transform;
		return lObject;
	}

	// the one brightness object a view shows
	private static GameObject shown(ViewBrightness iView)
	{
		// The view's own Transform is counted along with its active children only, so a length of
		// 2 means exactly one child is shown, and index 1 is that child.
		Transform[] lShown = iView.GetComponentsInChildren<Transform>();
		Assert.Equal(2, lShown.Length);
		return lShown[1].gameObject;
	}

	private static Vector3 at(float iX, float iY)
	{
		// All gimmicks share one depth, and their 100 by 100 colliders sit 200 apart, as at(0, 0)
		// and at(200, 0), so a tap at one centre never reaches a neighbour.
		return new Vector3(iX, iY, 90);
	}

	[Fact]
	public void drawerOpensAndClosesOnTaps()
	{
		Gimmick_Drawer lDrawer = gimmick<Gimmick_Drawer>(5, at(0, 0), iPart => { iPart.openObject = child(iPart, "Open"); iPart.closeObject = child(iPart, "Close"); });
		// The drawer starts closed, with only its close object active.
		Assert.True(lDrawer.closeObject.activeSelf && !lDrawer.openObject.activeSelf);
		tap(lDrawer);
		Assert.True(lDrawer.openObject.activeSelf && !lDrawer.closeObject.activeSelf);
		tap(lDrawer);
		Assert.True(lDrawer.closeObject.activeSelf && !lDrawer.openObject.activeSelf);
	}

	[Fact]
	public void woodenBoxLidOpensAndShuts()
	{
		Gimmick_WoodedBox lBox = gimmick<Gimmick_WoodedBox>(6, at(0, 0));
		// The box makes its closed lid itself, as a clone and its only child; the open lid first
		// appears after the first tap.
		GameObject lClose = lBox.transform.Find("WoodBox_Close(Clone)").gameObject;
		Assert.True(lClose.activeSelf && lBox.transform.childCount == 1);
		tap(lBox);
		GameObject lOpen = lBox.transform.Find("WoodBox_Open(Clone)").gameObject;
		Assert.True(lOpen.activeSelf && !lClose.activeSelf);
		tap(lBox);
		// The second tap shows the same closed lid again rather than a new one.
		Assert.True(lClose.activeSelf && !lOpen.activeSelf);
	}

	// the switch turns the light off and on, and the view shows it (and whether the curtain hangs)
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void lightSwitchSetsTheViewBrightness(bool iCurtain)
	{
		if (iCurtain)
		{
			// Adding and then removing the curtain leaves it used, so the view is expected to pick
			// the curtain-on variants.
			Menu_ItemSlot.getInstamce().addItem("Curtain");
			Menu_ItemSlot.getInstamce().removeItem("Curtain");
		}
		ViewBrightness lView = Game.add<ViewBrightness>("ViewBrightness", null, Vector3.zero, iPart =>
		{
			iPart.lightOFF_CurtainOFF = child(iPart, "OffOff");
			iPart.lightOFF_CurtainON = child(iPart, "OffOn");
			iPart.lightON_CurtainOFF = child(iPart, "OnOff");
			iPart.lightON_CurtainON = child(iPart, "OnOn");
		});
		GameObject lOn = iCurtain ? lView.lightON_CurtainON : lView.lightON_CurtainOFF;
		GameObject lOff = iCurtain ? lView.lightOFF_CurtainON : lView.lightOFF_CurtainOFF;
		Gimmick_LightButton lSwitch = gimmick<Gimmick_LightButton>(2, at(0, 0));
		// The light starts on, so the first tap turns it off and the second turns it back on.
		tap(lSwitch);
		Assert.False(BrightnessManager.GetInstance().isLight());
		Assert.Same(lOff, shown(lView));
		tap(lSwitch);
		Assert.True(BrightnessManager.GetInstance().isLight());
		Assert.Same(lOn, shown(lView));
	}

	// a tapped key gimmick finishes: a locked lid and a door open, a cover and a model go
	[Fact]
	public void gimmicksFollowTheOneThatFinishes()
	{
		// The key's finishObject is active before it finishes and its unFinishObject after, as the
		// asserts below show.
		GImmick_TapFinish lKey = gimmick<GImmick_TapFinish>(8, at(0, 200), iPart => { iPart.finishObject = child(iPart, "Finish"); iPart.unFinishObject = child(iPart, "UnFinish"); });
		Gimmick_OpenClose_CheckGimmick lDoor = gimmick<Gimmick_OpenClose_CheckGimmick>(1, at(-200, 0), iPart => iPart.checkGimmickID = 8);
		Gimmick_TappedOpenClose_CheckGimmick lLid = gimmick<Gimmick_TappedOpenClose_CheckGimmick>(2, at(0, 0), iPart => iPart.checkGimmickID = 8);
		Gimmick_Destroy_CheckGimmick lCover = gimmick<Gimmick_Destroy_CheckGimmick>(3, at(200, 0), iPart => iPart.checkGimmickID = 8);
		Gimmick_Model_CheckGimmick lModel = gimmick<Gimmick_Model_CheckGimmick>(4, at(200, -200), iPart => iPart.keyGimmickID = 8);
		Assert.True(lKey.finishObject.activeSelf && !lKey.unFinishObject.activeSelf);
		tap(lLid);	// locked: stays shut
		Assert.False(lLid.isOpen() || lDoor.isOpen());
		// Finishing gimmick 8 acts on all four followers at once: two open, and the two destroyed
		// ones compare equal to null.
		tap(lKey);
		Assert.True(Gimmicks.GetInstance().GetGimmick(8).isFinish());
		Assert.True(lKey.unFinishObject.activeSelf && !lKey.finishObject.activeSelf);
		Assert.True(lDoor.isOpen() && lLid.isOpen());
		Assert.True(lCover == null && lModel == null);
		tap(lLid);	// unlocked: a tap shuts it
		Assert.False(lLid.isOpen());
	}

	// made after the key finished, or with no such key gimmick, they follow at once
	[Fact]
	public void gimmicksMadeAfterTheFinishFollowAtOnce()
	{
		// The key is finished before any follower exists.
		tap(gimmick<GImmick_TapFinish>(8, at(0, 200)));
		Gimmick_OpenClose_CheckGimmick lDoor = gimmick<Gimmick_OpenClose_CheckGimmick>(1, at(-200, 0), iPart => iPart.checkGimmickID = 8);
		Gimmick_Destroy_CheckGimmick lCover = gimmick<Gimmick_Destroy_CheckGimmick>(3, at(200, 0), iPart => iPart.checkGimmickID = 8);
		// No gimmick 99 exists, yet this one is destroyed all the same.
		Gimmick_Destroy_CheckGimmick lStray = gimmick<Gimmick_Destroy_CheckGimmick>(4, at(0, 0), iPart => iPart.checkGimmickID = 99);
		Gimmick_Model_CheckGimmick lModel = gimmick<Gimmick_Model_CheckGimmick>(5, at(200, -200), iPart => iPart.keyGimmickID = 8);
		// One frame lets the new followers act on the state they find.
		run(1);
		Assert.True(lDoor.isOpen());
		Assert.True(lCover == null && lStray == null && lModel == null);
	}
}
