using UnityEngine;
using Xunit;

public class ViewTests : GameTest
{
	public ViewTests()
	{
		load(Scene.MAIN);
		run(10);
	}

	[Fact]
	public void flicksGoRoundTheWalls()
	{
		// left and right are swapped in ViewController: a flick left shows the right wall
		flick(-400, 0);
		Assert.Equal("Wall_2", currentView());
		flick(400, 0);
		// From Wall_2 the first flick right comes back to Wall_1, the second goes to its left
		// neighbour Wall_4.
		flick(400, 0);
		Assert.Equal("Wall_4", currentView());
	}

	// too short, too slow, or down on a wall that was come to from another
	[Theory]
	[InlineData(-150, 0, 0)]
	[InlineData(-400, 0, 13)]
	[InlineData(0, -400, 0)]
	public void strokesThatAreNoFlicksChangeNothing(float iDeltaX, float iDeltaY, int iHoldFrames)
	{
		// Every case starts on Wall_2, a wall come to from another, which is what the down stroke
		// needs.
		flick(-400, 0);
		Host.press(new Vector2(320, 480));
		run(1 + iHoldFrames);
		Host.move(new Vector2(320 + iDeltaX, 480 + iDeltaY));
		run(1);
		Host.release();
		// 15 frames give a view change time to finish, so Wall_2 still showing means none
		// happened.
		run(15);
		Assert.Equal("Wall_2", currentView());
	}

	[Fact]
	public void closeUpGoesBackToItsWall()
	{
		flick(-400, 0);
		tap(gimmick<Gimmick_ChangeView>(5, new Vector3(0, 0, 90), delegate(Gimmick_ChangeView iGimmick) { iGimmick.changeViewStringID = "Desk"; }));
		// the finger is up a frame before the next stroke
		run(1);
		Assert.Equal("Desk", currentView());
		Assert.True(ViewerManager.GetInstance().guide_SwipeDown.activeSelf);
		// no neighbours on a close-up
		flick(-400, 0);
		Assert.Equal("Desk", currentView());
		flick(0, -400);
		// The flick down returns to the wall the close-up was opened from, not to Wall_1.
		Assert.Equal("Wall_2", currentView());
		Assert.False(ViewerManager.GetInstance().guide_SwipeDown.activeSelf);
	}

	[Fact]
	public void subViewOpensAndFlickDownClosesIt()
	{
		SubViewer lSub = ViewerManager.GetInstance().getSubViewer();
		tap(gimmick<Gimmick_OpenSubView>(5, new Vector3(0, 0, 90), delegate(Gimmick_OpenSubView iGimmick) { iGimmick.addViewStringID = "Desk"; }));
		run(1);
		Assert.Equal("Desk", currentView());
		Assert.True(lSub.blind.activeSelf);
		flick(0, -400);
		Assert.False(lSub.blind.activeSelf);
		// Closing the sub view shows the wall it was opened on again.
		Assert.Equal("Wall_1", currentView());
	}
}
