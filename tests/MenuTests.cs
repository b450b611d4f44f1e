/*
 * Checks the menu-level components: the home button, the system button fan, the sharing buttons,
 * the paged scroll list, the debug toggle, a self-ending effect and the swipe guide. Each test
 * starts from TITLE and builds its component with Game.add, filling in a setup delegate the fields
 * the component reads. It then drives taps, direct calls and frames, and asserts positions, alpha,
 * logged text, arrow state or whether the object still exists. The clip and arrows helpers give
 * the animations a fixed length and turn the arrow state into a short string.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Runs before every test, so each starts in TITLE, and homeButtonGoesToTitle then loads MAIN
	/// over it.
	/// </summary>
	public MenuTests()
	{
		load(Scene.TITLE);
	}

	// an animation whose clip of that name lasts 0.3 s
	private static Animation clip(Animation iAnimation, string iName)
	{
		iAnimation.clip = new AnimationClip();
		iAnimation.clip.name = iName;
		iAnimation.clip.length = 0.3f;
		return iAnimation;
	}

	// each arrow shown and tappable: "--++" on the first page of several
	private static string arrows(ScrollList iList)
	{
		string lShown = "";
		// Prev comes before Next, and each gets a renderer mark followed by a collider mark, so
		// "++--" means Prev shown and tappable and Next hidden and untappable.
		foreach (SpriteRenderer lArrow in new SpriteRenderer[] { iList.arrow_Prev, iList.arrow_Next }) lShown += (lArrow.enabled ? "+" : "-") + (lArrow.collider.enabled ? "+" : "-");
		return lShown;
	}

	[Fact]
	public void homeButtonGoesToTitle()
	{
		load(Scene.MAIN);
		run(10);
		tap(button<Menu_Main>("Btn_Home"));
		runUntil(Scene.TITLE);
	}

	[Fact]
	public void systemButtonFanOpensAndCloses()
	{
		Menu_SystemButton lMenu = Game.add<Menu_SystemButton>("Menu_SystemButton", null, new Vector3(-200, 300, -10), delegate(Menu_SystemButton iMenu)
		{
			// The open button sits at the menu's own position, x -200.
			iMenu.openButton = Game.button<BRMenuButton>("Btn_Open", iMenu.transform, Vector3.zero);
			iMenu.menuButtons = new BRMenuButton[] { Game.button<BRMenuButton>("Btn_A", iMenu.transform, Vector3.zero), Game.button<BRMenuButton>("Btn_B", iMenu.transform, Vector3.zero) };
			foreach (BRMenuButton lButton in iMenu.menuButtons) lButton.gameObject.AddComponent<SpriteRenderer>();
		});
		Transform lLast = lMenu.menuButtons[1].transform;
		// the last one out 250 from the open button and shown, then back and hidden
		tap(lMenu.openButton);
		run(10);
		// 250 out from -200 gives 50, compared to three decimal places.
		Assert.Equal(50, lLast.position.x, 3);
		Assert.Equal(1, lLast.GetComponent<SpriteRenderer>().color.a);
		tap(lMenu.openButton);
		run(10);
		// Closed again, the last button is back at the open button's x -200 with alpha 0.
		Assert.Equal(-200, lLast.position.x, 3);
		Assert.Equal(0, lLast.GetComponent<SpriteRenderer>().color.a);
	}

	[Fact]
	public void snsButtonsReachTheirStandIns()
	{
		// The FBPostPlugin is added to the menu's own object before the buttons exist.
		Menu_Sns lMenu = Game.add<Menu_Sns>("Menu_Sns", null, Vector3.zero, delegate(Menu_Sns iMenu) { iMenu.gameObject.AddComponent<FBPostPlugin>(); });
		BRMenuButton lFacebook = Game.button<BRMenuButton>("FaceBook", lMenu.transform, new Vector3(-200, 200, -10));
		BRMenuButton lTwitter = Game.button<BRMenuButton>("Twitter", lMenu.transform, new Vector3(200, 200, -10));
		// log returns the text logged while the delegate runs, so each tap's output is checked on
		// its own.
		string lLog = log(delegate { tap(lFacebook); });
		Assert.Contains("FBPostPlugin: not posted", lLog);
		Assert.Contains("FAILDE", lLog);
		Assert.Contains("SnsPlugin: share to Twitter: Escape Game - Hidden Doors", log(delegate { tap(lTwitter); }));
	}

	[Fact]
	public void scrollListTurnsItsPages()
	{
		ScrollList lList = Game.add<ScrollList>("ScrollList", null, Vector3.zero, delegate(ScrollList iList)
		{
			iList.listRoot = new GameObject("ListRoot");
			// Three pages, so GetCurrentPage runs from 1 to 3.
			iList.scrollList = new Transform[] { new GameObject("Page").transform, new GameObject("Page").transform, new GameObject("Page").transform };
			iList.arrow_Prev = Game.button<SpriteRenderer>("Arrow_Prev", iList.transform, Vector3.zero);
			iList.arrow_Next = Game.button<SpriteRenderer>("Arrow_Next", iList.transform, Vector3.zero);
		});
		Transform lRoot = lList.listRoot.transform;
		Assert.Equal("--++", arrows(lList));
		// a second Next while it scrolls is dropped
		lList.Next();
		lList.Next();
		run(20);
		// Only one page step happened: with pages 640 apart, two steps would leave the root at
		// -1280.
		Assert.Equal(-640, lRoot.position.x, 3);
		Assert.Equal("++++", arrows(lList));
		// none past the last page, none before the first
		lList.Next();
		run(20);
		lList.Next();
		run(20);
		// The third Next is dropped at the last page, so the count stays at 3.
		Assert.Equal(3, lList.GetCurrentPage());
		Assert.Equal("++--", arrows(lList));
		lList.Previous();
		run(20);
		Assert.Equal(-640, lRoot.position.x, 3);
		lList.Scroll(-1);
		run(20);
		lList.Previous();
		run(20);
		// Two steps back from page 2 end at x 0 with the first page's arrows, and nothing moves
		// past it.
		Assert.Equal(0, lRoot.position.x, 3);
		Assert.Equal("--++", arrows(lList));
	}

	[Fact]
	public void debugButtonTogglesItsMenu()
	{
		Game.add<DebugManager>("DebugManager");
		string lShown = "";
		for (int i = 0; i < 3; i++)
		{
			// the button's rect: x 0..80, y 480..520 from the top
			Host.press(new Vector2(40, 460));
			run(1);
			Host.release();
			run(1);
			// The menu exists after the first and third press and is gone after the second.
			lShown += Object.FindObjectOfType(typeof(Menu_Debug)) ? "+" : "-";
		}
		Assert.Equal("+-+", lShown);
	}

	[Fact]
	public void playOneShotEndsWithItsAnimation()
	{
		// With a 0.3 s clip, the effect is still alive after 5 frames and destroyed by 15; at 1/30
		// s a frame those are about 0.17 s and 0.5 s.
		BRPlayOneShot lEffect = Game.add<BRPlayOneShot>("Effect", null, Vector3.zero, delegate(BRPlayOneShot iEffect) { clip(iEffect.gameObject.AddComponent<Animation>(), "Effect").Play(); });
		run(5);
		Assert.True(lEffect);
		run(10);
		Assert.False(lEffect);
	}

	[Fact]
	public void guideSwipesLeaveAfterTheBlindIsTapped()
	{
		Guide_Swipes lGuide = Game.add<Guide_Swipes>("Guide_Swipes", null, new Vector3(0, 0, -20), delegate(Guide_Swipes iGuide)
		{
			// Both guide animations carry the same clip name, Guide_Swipe.
			iGuide.guideSwipe_left = clip(Game.add<Animation>("Left", iGuide.transform), "Guide_Swipe");
			iGuide.guideSwipe_right = clip(Game.add<Animation>("Right", iGuide.transform), "Guide_Swipe");
			Game.button<TapBehaviour>("Arrow", iGuide.transform, new Vector3(200, 200, 0));
			Game.button<TapBehaviour>("Blind", iGuide.transform, Vector3.zero);
		});
		// only the blind takes it away
		tap(lGuide.transform.Find("Arrow"));
		run(20);
		Assert.True(lGuide);
		tap(lGuide.transform.Find("Blind"));
		run(5);
		// After the blind is tapped, the right swipe plays for a few frames before the guide is
		// destroyed.
		Assert.True(lGuide && lGuide.guideSwipe_right.isPlaying);
		run(10);
		Assert.False(lGuide);
	}
}
