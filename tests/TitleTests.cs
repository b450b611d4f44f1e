/*
 * Checks the title buttons, the play timer kept by TimerManager across scene changes, and the data
 * loaded when MAIN starts. playThenHome plays 30 frames with Battery in hand, goes home and
 * returns the timer value, which the reset and timer tests use as their baseline. Each test loads
 * its own starting scene.
 */
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
	// a play with the battery in hand and time on the clock, then Btn_Home back to the title
	private static float playThenHome()
	{
		load(Scene.MAIN);
		Menu_ItemSlot.getInstamce().addItem("Battery");
		run(30);
		tap(button<Menu_Main>("Btn_Home"));
		runUntil(Scene.TITLE);
		// Read on the title screen, after 30 frames in MAIN and the frames that runUntil spent
		// changing scene.
		float lTime = TimerManager.GetInstance().getTime();
		Assert.True(lTime >= 1);
		return lTime;
	}

	[Fact]
	public void startGoesToMain()
	{
		load(Scene.TITLE);
		tap(button<Menu_Title>("btn_start"));
		runUntil(Scene.MAIN);
		Assert.NotNull(Object.FindObjectOfType(typeof(Scene_Main)));
	}

	[Fact]
	public void resetClearsSaveAndTimerThenMain()
	{
		playThenHome();
		tap(button<Menu_Title>("btn_reset"));
		runUntil(Scene.MAIN);
		// The reset starts the timer again from zero; 0.1 s leaves room for the frames spent
		// loading MAIN.
		Assert.True(TimerManager.GetInstance().getTime() < 0.1f);
		Assert.Equal("", slots());
		// After the reset the battery is no longer unlocked, not just removed from the slot.
		Assert.False(Items.GetInstance().GetItem("Battery").isUnLock());
	}

	[Fact]
	public void mainStartsWithFirstViewBannerAndTimer()
	{
		load(Scene.MAIN);
		run(1);
		Assert.Equal("Wall_1", currentView());
		Assert.True(AdmobSettings.GetInstance().isBannerShow());
		float lTime = TimerManager.GetInstance().getTime();
		run(30);
		// Thirty frames in MAIN add at least 0.9 s.
		Assert.True(TimerManager.GetInstance().getTime() >= lTime + 0.9f);
	}

	// the clock stops outside MAIN and goes on from there when MAIN is back
	[Fact]
	public void timerCountsOnlyInMain()
	{
		float lPlayed = playThenHome();
		run(60);
		// Exact equality: 60 frames on the title add nothing to the timer.
		Assert.Equal(lPlayed, TimerManager.GetInstance().getTime());
		tap(button<Menu_Title>("btn_start"));
		runUntil(Scene.MAIN);
		run(30);
		Assert.True(TimerManager.GetInstance().getTime() >= lPlayed + 0.9f);
	}

	// the data the start imports from src/Assets/XML
	[Fact]
	public void mainImportsXmlData()
	{
		load(Scene.MAIN);
		Item[] lItems = Items.GetInstance().GetItems();
		Assert.Equal(15, lItems.Length);
		// GetItem(int) counts from 1, so lItems[0] is item 1.
		for (int i = 0; i < lItems.Length; i++) Assert.Same(lItems[i], Items.GetInstance().GetItem(i + 1));
		Assert.Equal("Panel_Blue", Items.GetInstance().GetItem(10).getStringID());
		Assert.True(Items.GetInstance().GetItem("Curtain").getComment().Length > 0);
		Assert.Equal(11, Gimmicks.GetInstance().GetGimmicks().Length);
		Assert.Equal("EntrancePanels", Gimmicks.GetInstance().GetGimmick(10).getName());
		Views lViews = Views.GetInstance();
		Assert.Equal(6, lViews.GetViews().Length);
		Assert.Equal(4, lViews.GetView("Wall_1").getLeftViewID());
		Assert.Equal(2, lViews.GetView("Wall_1").getRightViewID());
		Assert.False(lViews.GetView("Wall_1").isFlickPrev());
		Assert.True(lViews.GetView("Desk").isFlickPrev());
		// A right view ID of 0 here goes with the close-up having no sideways neighbours, as
		// ViewTests checks.
		Assert.Equal(0, lViews.GetView("Desk").getRightViewID());
	}
}
