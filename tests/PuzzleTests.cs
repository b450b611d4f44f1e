// Puzzles: switch padlock, number padlock, TV channels, colour panels of the entrance
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts in MAIN, builds one puzzle gimmick by ID with test parts as children, taps
/// those parts and reads the result from the Gimmicks singleton.
/// </summary>
public class PuzzleTests : GameTest
{
	public PuzzleTests()
	{
		load(Scene.MAIN);
	}

	/// <summary>
	/// Reads by ID from the singleton, so it still works after the gimmick component is destroyed.
	/// </summary>
	private static bool finished(int iID)
	{
		return Gimmicks.GetInstance().GetGimmick(iID).isFinish();
	}

	// a tappable part in front of its gimmick
	private static T part<T>(string iName, Transform iParent, float iX) where T : Component
	{
		// Each part sits 10 in front of its parent and has a 50 by 50 box so a tap at its position
		// hits it.
		return Game.add<T>(iName, iParent, new Vector3(iX, 0, -10), iPart =>
		{
			iPart.gameObject.AddComponent<TapTypeBehaviour>();
			iPart.gameObject.AddComponent<BoxCollider>().size = new Vector3(50, 50, 1);
		});
	}

	// the item put in hand and selected in its slot
	private static void select(string iItemID, int iSlot = 0)
	{
		// The item fills the next free slot, so a second select must name slot 1, as
		// tvSwitchesOnWithTheRemote does.
		Menu_ItemSlot.getInstamce().addItem(iItemID);
		tap(slot(iSlot));
	}

	private static Transform switchPadlock()
	{
		Transform lNumbers = null;
		gimmick<Gimmick_PadlockWithPassword>(8, new Vector3(0, 0, 90), iPart =>
		{
			// Switches 1 and 3 must be on and no other, matched against the switch names
			// Number_001 and Number_003.
			iPart.correctNumbers = new[] { 1, 3 };
			lNumbers = new GameObject("Numbers").transform;
			lNumbers.parent = iPart.transform;
			// Ten switches named Number_000 to Number_009, 60 apart from x -270 to 270.
			for (int n = 0; n < 10; n++) part<Switch>("Number_00" + n, lNumbers, -270 + 60 * n);
		});
		return lNumbers;
	}

	private static InputNumber[] numberPadlock()
	{
		return gimmick<Gimmick_PadLockWithNumbers>(9, new Vector3(0, 0, 90), iPart =>
		{
			// Digits start at 0 and each tap adds one, so the code 2, 0, 1 takes two taps on digit
			// 0 and one on digit 2.
			iPart.correctNumbers = new[] { 2, 0, 1 };
			// Three digits at x -60, 0 and 60.
			for (int n = 0; n < 3; n++) part<PasswordInputNumber>("Digit_" + n, iPart.transform, -60 + 60 * n);
		}).GetComponentsInChildren<InputNumber>();
	}

	private static Gimmick_TVController tv()
	{
		return gimmick<Gimmick_TVController>(3, new Vector3(0, 0, 90), iPart =>
		{
			iPart.screenLocator = new GameObject("Screen").transform;
			iPart.channelLocator = new GameObject("Channel").transform;
			iPart.tv_switch = Game.add<Switch>("Switch", iPart.transform);
		});
	}

	// a lamp of the entrance with its button and its place for a panel
	private static PanelSwitch panelSwitch(Gimmick_Entrance iEntrance, PanelColor iColor, float iX)
	{
		return Game.add<PanelSwitch>("PanelSwitch", iEntrance.transform, new Vector3(iX, 0, -10), iPart =>
		{
			iPart.correctColor = iColor;
			iPart.gimmiickEntrance = iEntrance;
			iPart.lampSwitch = Game.add<Switch>("Lamp", iPart.transform);
			iPart.panelLocator = new GameObject("PanelLocator").transform;
			Game.button<BRMenuButton>("Button", iPart.transform, new Vector3(0, -60, 0));
			Game.button<BRMenuButton>("TapPanelRange", iPart.transform, new Vector3(0, 60, 0));
		});
	}

	private static void press(PanelSwitch iPanel, string iButton)
	{
		tap(iPanel.transform.Find(iButton));
	}

	[Fact]
	public void switchPadlockOpensOnTheRightSwitches()
	{
		Transform lNumbers = switchPadlock();
		tap(lNumbers.Find("Number_001"));
		Assert.False(finished(8));
		tap(lNumbers.Find("Number_003"));
		Assert.True(finished(8));
	}

	// one switch too many keeps it shut until it is off again; opening uses up the photo items
	[Fact]
	public void switchPadlockWantsNoOtherSwitchOn()
	{
		Menu_ItemSlot.getInstamce().addItem("PhotoFrame");
		Transform lNumbers = switchPadlock();
		// Switches 1, 2 and 3 end up on, and turning 2 off again leaves exactly 1 and 3.
		foreach (string lName in new[] { "Number_001", "Number_002", "Number_003" }) tap(lNumbers.Find(lName));
		Assert.False(finished(8));
		tap(lNumbers.Find("Number_002"));
		Assert.True(finished(8));
		// The PhotoFrame added before the padlock was built is marked used when it opens.
		Assert.True(Items.GetInstance().GetItem("PhotoFrame").isUsed());
	}

	[Fact]
	public void numberPadlockOpensOnTheRightDigits()
	{
		InputNumber[] lDigits = numberPadlock();
		tap(lDigits[0]);
		tap(lDigits[0]);
		Assert.False(finished(9));
		tap(lDigits[2]);
		Assert.True(finished(9));
	}

	// a digit turns 9 to 0, and a wrong digit keeps it shut
	[Fact]
	public void numberPadlockDigitTurnsRound()
	{
		InputNumber[] lDigits = numberPadlock();
		// Nine taps take digit 1 from 0 to 9, so the next three taps give 2, 9, 1, which is wrong.
		for (int i = 0; i < 9; i++) tap(lDigits[1]);
		tap(lDigits[0]);
		tap(lDigits[0]);
		tap(lDigits[2]);
		Assert.False(finished(9));
		tap(lDigits[1]);
		Assert.Equal("0", lDigits[1].GetComponent<TextMesh>().text);
		Assert.True(finished(9));
	}

	[Fact]
	public void tvSwitchesOnWithTheRemote()
	{
		Gimmick_TVController lTV = tv();
		tap(lTV);
		// Battery selected in slot 0 leaves the TV off.
		select("Battery");
		tap(lTV);
		Assert.False(lTV.tv_switch.isSwitch());
		select("TVController", 1);
		tap(lTV);
		Assert.True(lTV.tv_switch.isSwitch());
		Assert.Equal("TVScreen_1(Clone)", lTV.screenLocator.GetChild(0).name);
	}

	// each further tap turns the channel, 1 to 12 and round; only 1, 6 and 7 show a picture
	[Fact]
	public void tvChannelsTurnRound()
	{
		Gimmick_TVController lTV = tv();
		select("TVController");
		tap(lTV);
		// The first tap above switched on channel 1, and each tap here shows lChannel wrapped into
		// 1 to 12, so lChannel 13 gives (13 - 1) % 12 + 1 = 1.
		for (int lChannel = 2; lChannel <= 13; lChannel++)
		{
			tap(lTV);
			int lShown = (lChannel - 1) % 12 + 1;
			string lScreen = lShown == 1 || lShown == 6 || lShown == 7 ? lShown.ToString() : "SandStorm";
			Assert.Equal("TVScreen_" + lScreen + "(Clone)", lTV.screenLocator.GetChild(0).name);
			Assert.Equal(lShown + "(Clone)", lTV.channelLocator.GetChild(0).name);
		}
	}

	[Fact]
	public void entranceOpensWhenEveryLampIsLit()
	{
		Gimmick_Entrance lEntrance = gimmick<Gimmick_Entrance>(10, new Vector3(0, 0, 90));
		PanelSwitch lRed = panelSwitch(lEntrance, PanelColor.RED, -100);
		PanelSwitch lBlue = panelSwitch(lEntrance, PanelColor.BLUE, 100);
		select("Panel_Red");
		// The selected red panel goes onto its place first, then the button lights the lamp.
		press(lRed, "TapPanelRange");
		press(lRed, "Button");
		Assert.True(lRed.isSwitch());
		// One lit lamp out of two does not finish the entrance.
		Assert.False(finished(10));
		select("Panel_Blue");
		press(lBlue, "TapPanelRange");
		press(lBlue, "Button");
		Assert.True(finished(10));
	}

	// red doesn't light an orange lamp and, tapped with nothing selected, comes back; yellow on red mixes orange, which lights
	[Fact]
	public void panelsMixToTheRightColour()
	{
		PanelSwitch lOrange = panelSwitch(gimmick<Gimmick_Entrance>(10, new Vector3(0, 0, 90)), PanelColor.ORANGE, 0);
		select("Panel_Red");
		press(lOrange, "TapPanelRange");
		press(lOrange, "Button");
		Assert.False(lOrange.isSwitch());
		// Tapped again with nothing selected, the red panel leaves its place and is back as the
		// one child of slot 0.
		press(lOrange, "TapPanelRange");
		Assert.Equal(0, lOrange.panelLocator.childCount);
		Assert.Equal(1, slot(0).childCount);
		select("Panel_Red");
		press(lOrange, "TapPanelRange");
		select("Panel_Yellow");
		// Yellow on red is replaced by a single Panel_Orange clone, and the yellow item is marked
		// used.
		press(lOrange, "TapPanelRange");
		Assert.True(Items.GetInstance().GetItem("Panel_Yellow").isUsed());
		Assert.Equal("Panel_Orange(Clone)", lOrange.panelLocator.GetChild(0).name);
		Assert.Equal(1, lOrange.panelLocator.childCount);
		press(lOrange, "Button");
		Assert.True(lOrange.isSwitch());
		Assert.True(finished(10));
	}
}
