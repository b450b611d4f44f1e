/*
 * Drives the item slots and the item window the way a player would: a slot tap selects an item, a
 * second tap opens its window, and a tap on the window's icon acts on the shown item. The asserts
 * read the window's item, which items are used, the slots' order and the selection.
 */
using UnityEngine;
using Xunit;

// what the item tests share: the room with items in hand, the slots and the item window as the player sees them
public abstract class ItemTest : GameTest
{
	protected static void mainWith(params string[] iItems)
	{
		// Items go in after ten frames in the room, each filling the next slot, and one more frame
		// shows their icons.
		load(Scene.MAIN);
		run(10);
		foreach (string lItem in iItems) Menu_ItemSlot.getInstamce().addItem(lItem);
		run(1);
	}

	protected static Item item(string iID) { return Items.GetInstance().GetItem(iID); }

	protected static Item selected() { return Menu_ItemSlot.getInstamce().getSelectedItem(); }

	// a flick down, after a frame without the finger
	protected static void flickDown()
	{
		run(1);
		// This is a 300 unit stroke straight down from the screen's centre, which in these tests
		// closes an open item window.
		flick(0, -300);
	}
}

public class ItemTests : ItemTest
{
	private static UIWindowManager windows() { return UIWindowManager.GetInstance(); }

	// once the window is in, its icon gets what its prefab holds and the player taps it
	private static Transform tapIcon(string iID)
	{
		run(1);
		// ItemTextWindow.open instantiates the icon under the window, so the icon is found there
		// by the item's ID with the (Clone) suffix.
		Transform lIcon = ((Component)UnityEngine.Object.FindObjectOfType(typeof(ItemTextWindow))).transform.Find(iID + "(Clone)");
		// The icon is kept off while components are added, so none of them wakes until all are in
		// place.
		lIcon.gameObject.SetActive(false);
		if (iID == "PhotoFrame")
		{
			DialogUI_PhotoFrame lFrame = lIcon.gameObject.AddComponent<DialogUI_PhotoFrame>();
			lFrame.leftPhoto = new GameObject("leftPhoto");
			lFrame.rightPhoto = new GameObject("rightPhoto");
			lFrame.leftPhoto.transform.parent = lFrame.rightPhoto.transform.parent = lIcon;
		}
		else lIcon.gameObject.AddComponent<MenuButtonGroup>();
		lIcon.gameObject.AddComponent<TapTypeBehaviour>();
		lIcon.gameObject.AddComponent<BoxCollider>().size = new Vector3(100, 100, 1);
		lIcon.gameObject.SetActive(true);
		tap(lIcon);
		run(1); // the window's move
		return lIcon;
	}

	[Fact]
	public void slotSelectsOpensAndReleasesItem()
	{
		mainWith("Battery", "Curtain");
		Assert.Equal("Battery Curtain", slots());
		// The first tap on a slot only selects its item; a second tap on the same slot opens the
		// window.
		tap(slot(0));
		Assert.Same(item("Battery"), selected());
		Assert.False(windows().isOpen());
		tap(slot(0));
		Assert.True(windows().isOpen());
		Assert.Same(item("Battery"), windows().getItemWindowItem());
		flickDown();
		Assert.False(windows().isOpen());
		// Removing marks the item used, clears the selection that pointed at it and moves the rest
		// one slot left.
		Menu_ItemSlot.getInstamce().removeItem("Battery");
		run(1);
		Assert.True(item("Battery").isUsed());
		Assert.Null(selected());
		Assert.Equal("Curtain", slots());
	}

	[Fact]
	public void slotHoldsItemOnceIgnoresEmptySlotKeepsOtherSelection()
	{
		// The second Battery is ignored, so slot 2 stays empty and tapping it selects and opens
		// nothing.
		mainWith("Battery", "Curtain", "Battery");
		Assert.Equal("Battery Curtain", slots());
		tap(slot(2));
		Assert.Null(selected());
		Assert.False(windows().isOpen());
		// another item leaves: the selection stays
		tap(slot(1));
		Menu_ItemSlot.getInstamce().removeItem("Battery");
		run(1);
		Assert.Same(item("Curtain"), selected());
		Assert.Equal("Curtain", slots());
	}

	[Fact]
	public void airControllerLosesCoverThenTakesBattery()
	{
		mainWith("AirController", "Battery");
		tap(slot(0));
		tap(slot(0));
		// Tapped with nothing selected, the air controller loses its cover: the new item replaces
		// it in the window and joins the slots at the end.
		tapIcon("AirController");
		Assert.True(item("AirController").isUsed());
		Assert.Same(item("AirController_NoCover"), windows().getItemWindowItem());
		Assert.Equal("Battery AirController_NoCover", slots());
		// The window still shows NoCover, so this tap only selects the battery, which the next
		// icon tap puts in.
		tap(slot(0));
		tapIcon("AirController_NoCover");
		Assert.Same(item("AirController_IntoBattery"), windows().getItemWindowItem());
		Assert.True(item("Battery").isUsed() && item("AirController_NoCover").isUsed());
		Assert.Equal("AirController_IntoBattery", slots());
		Assert.Null(selected());
	}

	[Fact]
	public void photoPartGoesIntoFrame()
	{
		mainWith("PhotoFrame", "PhotoParts_Left");
		tap(slot(0));
		tap(slot(0));
		tap(slot(1));
		DialogUI_PhotoFrame lFrame = tapIcon("PhotoFrame").GetComponent<DialogUI_PhotoFrame>();
		Assert.True(item("PhotoParts_Left").isUsed());
		Assert.True(lFrame.leftPhoto.activeSelf);
		Assert.False(lFrame.rightPhoto.activeSelf);
		Assert.Equal("PhotoFrame", slots());
		Assert.Null(selected());
	}

	[Theory]
	[InlineData("Panel_Blue", "Panel_Red", "Panel_Purple")]
	[InlineData("Panel_Red", "Panel_Yellow", "Panel_Orange")]
	[InlineData("Panel_Yellow", "Panel_Blue", "Panel_Green")]
	public void panelsMix(string iShown, string iSelected, string iMixed)
	{
		// Two panels make a third, as Blue with Red gives Purple; both go used and the mix takes
		// the only slot.
		mainWith(iShown, iSelected);
		tap(slot(0));
		tap(slot(0));
		tap(slot(1));
		tapIcon(iShown);
		Assert.Same(item(iMixed), windows().getItemWindowItem());
		Assert.True(item(iShown).isUsed() && item(iSelected).isUsed());
		Assert.Equal(iMixed, slots());
	}

	[Theory]
	[InlineData("Panel_Green", "Panel_Blue Panel_Yellow")]
	[InlineData("Panel_Orange", "Panel_Red Panel_Yellow")]
	[InlineData("Panel_Purple", "Panel_Red Panel_Blue")]
	public void panelSplits(string iPanel, string iParts)
	{
		// With nothing selected, a mixed panel splits into its two parts, as Green into Blue and
		// Yellow, and the window closes.
		mainWith(iPanel);
		tap(slot(0));
		tap(slot(0));
		tapIcon(iPanel);
		Assert.False(windows().isOpen());
		Assert.True(item(iPanel).isUsed());
		Assert.Equal(iParts, slots());
		Assert.Null(selected());
	}

	// with an item selected that does not go with it, the icon's item stays as it is
	[Theory]
	[InlineData("AirController_NoCover", "PhotoParts_Left")]
	[InlineData("PhotoFrame", "Battery")]
	[InlineData("Panel_Blue", "Panel_Green")]
	public void wrongItemDoesNotCombine(string iShown, string iSelected)
	{
		// Both items stay in hand, unused, in the order they were added.
		mainWith(iShown, iSelected);
		tap(slot(0));
		tap(slot(0));
		tap(slot(1));
		tapIcon(iShown);
		Assert.Same(item(iShown), windows().getItemWindowItem());
		Assert.False(item(iShown).isUsed() || item(iSelected).isUsed());
		Assert.Equal(iShown + " " + iSelected, slots());
	}
}
