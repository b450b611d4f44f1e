using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
	// a new run of the game on the same PlayerPrefs file
	private static void restart()
	{
		// The path is kept across Host.reset so that the new run reads the file the old one wrote.
		string lPath = Host.prefsPath;
		Host.reset();
		Host.prefsPath = lPath;
		Game.register();
		load(Scene.MAIN);
	}

	private static void tapHome()
	{
		tap(button<Menu_Main>("Btn_Home"));
	}

	// the entrance (gimmick 10) with one blue panel switch: its lamp, panel place and input button
	private static PanelSwitch entrance()
	{
		Gimmick_Entrance lEntrance = gimmick<Gimmick_Entrance>(10, new Vector3(0, 200, 90));
		Switch lLamp = Game.add<Switch>("Lamp", lEntrance.transform);
		return Game.add<PanelSwitch>("PanelSwitch", lEntrance.transform, new Vector3(0, 0, -5), delegate(PanelSwitch iSwitch)
		{
			iSwitch.lampSwitch = lLamp;
			iSwitch.correctColor = PanelColor.BLUE;
			iSwitch.gimmiickEntrance = lEntrance;
			iSwitch.panelLocator = new GameObject("PanelLocator").transform;
			iSwitch.panelLocator.parent = iSwitch.transform;
			Game.button<BRMenuButton>("TapPanelRange", iSwitch.transform, Vector3.zero);
			Game.button<BRMenuButton>("Button", iSwitch.transform, new Vector3(200, 0, 0));
		});
	}

	// items, gimmicks, previous views, light, then the panels of a new entrance, as they stand
	private static void assertProgress(bool iMade)
	{
		// Panel_Blue was used up in the entrance, so only the other two items stay in the slots.
		Assert.Equal(iMade ? "Battery TVController" : "", slots());
		Assert.Equal(iMade, Items.GetInstance().GetItem("Panel_Blue").isUsed());
		Assert.Equal(iMade, Gimmicks.GetInstance().GetGimmick(10).isFinish());
		// Wall_2 was reached from Wall_1 by the flick, hence previous view 1.
		Assert.Equal(iMade ? 1 : 0, Views.GetInstance().GetView("Wall_2").getPrevViewID());
		// The light was tapped off, so a saved run is dark.
		Assert.Equal(!iMade, BrightnessManager.GetInstance().isLight());
		PanelSwitch lPanel = entrance();
		// One frame lets the new panel switch take up the saved state before it is checked.
		run(1);
		Assert.Equal(iMade, lPanel.isSwitch());
		Assert.Equal(iMade ? 1 : 0, lPanel.panelLocator.childCount);
	}

	[Fact]
	public void progressComesBackAfterRestartAndResetClearsIt()
	{
		load(Scene.MAIN);
		PanelSwitch lPanel = entrance();
		Gimmick_LightButton lLight = gimmick<Gimmick_LightButton>(2, new Vector3(-200, 0, 90));
		Menu_ItemSlot lSlot = Menu_ItemSlot.getInstamce();
		lSlot.addItem("Battery");
		lSlot.addItem("Panel_Blue");
		lSlot.addItem("TVController");
		// a look to the side, the blue panel into the entrance, its lamp lit, the light off
		flick(-400, 0);
		Assert.Equal("Wall_2", currentView());
		// Slot 1 holds Panel_Blue, the second item added.
		tap(slot(1));
		tap(lPanel.transform.Find("TapPanelRange"));
		tap(lPanel.transform.Find("Button"));
		tap(lLight);
		tapHome();
		runUntil(Scene.TITLE);

		restart();
		assertProgress(true);

		tapHome();
		runUntil(Scene.TITLE);
		tap(button<Menu_Title>("btn_reset"));
		runUntil(Scene.MAIN);
		assertProgress(false);
	}

	// the game saves when it quits or goes to the background, not when it comes back
	[Fact]
	public void quitAndPauseSaveButResumeDoesNot()
	{
		load(Scene.MAIN);
		Menu_ItemSlot.getInstamce().addItem("Battery");
		Host.pause(false);
		restart();
		Assert.Equal("", slots());
		// The first battery was lost with the resume, so it is added again.
		Menu_ItemSlot.getInstamce().addItem("Battery");
		Host.pause(true);
		restart();
		Assert.Equal("Battery", slots());
		Menu_ItemSlot.getInstamce().addItem("Curtain");
		Host.quit();
		restart();
		Assert.Equal("Battery Curtain", slots());
	}
}
