/*
 * Handles taps on item icons in an item window by combining, splitting or swapping items held in
 * the item slot menu. A tapped icon's item string ID picks a handler. Most handlers read the item
 * currently selected in the slot menu; when it matches a recipe, both items are removed and the
 * result is added through addItem, which also opens a window for the new item and clears the
 * selection. Panels mix pairwise (blue+red purple, blue+yellow green, red+yellow orange), and
 * tapping a mixed panel splits it back into its two parts. Awake keeps a single instance and
 * caches the three singletons every handler uses.
 */
using UnityEngine;

/// <summary>
/// アイテムウインドウメニュー
/// </summary>
public class Menu_ItemWindow : BRMenu {
	//
	//	static var
	//
	private static Menu_ItemWindow	sInstance;

	//
	//	var
	//
	private Items					mItems;
	/// <summary>
	/// Every handler depends on these three references, which are only assigned in Awake of the
	/// kept instance.
	/// </summary>
	private Menu_ItemSlot			mMenu_ItemSlot;
	private UIWindowManager			mUIWindouManager;
	//
	//	Const
	//
	private const string	PANEL_ID_BLUE		= "Panel_Blue";
	private const string	PANEL_ID_RED		= "Panel_Red";
	private const string	PANEL_ID_YELLOW		= "Panel_Yellow";
	private const string	PANEL_ID_GREEN		= "Panel_Green";
	private const string	PANEL_ID_ORANGE		= "Panel_Orange";
	private const string	PANEL_ID_PURPLE		= "Panel_Purple";
	//
	//	static function
	//
	public static Menu_ItemWindow getInstamce()
	{
		// Stays null until some instance has passed setupSingleton in Awake.
		return sInstance;
	}

	// 委譲呼び出し // でメニューの動き回避
	public override void OnButtonActionHandler(ButtonGroup iButtonGroup)
	{
		// The base handling always runs first; the item actions below run only when the tapped
		// button group also carries a UI_ItemIcon.
		base.OnButtonActionHandler(iButtonGroup);
		var item = iButtonGroup.GetComponent<UI_ItemIcon>();
		if(item){
			tappedUIItemAction(iButtonGroup, item);
		}
	}

	//	アイテムウインドウのタップ時アクション
	private void tappedUIItemAction(ButtonGroup iButtonGroup, UI_ItemIcon iWindowItem) {

		Item selectItem = iWindowItem.GetItem();

		//	タップしたアイテム毎にアクション
		switch (selectItem.getStringID())
		{
			// Cases with no match, such as any other item ID, fall through and nothing happens.
			case "AirController"						   : tapped_AirController(selectItem);
				break;
			case "AirController_NoCover"				   : tapped_AirController_NoCover(selectItem);
				break;
			case "PhotoFrame"							   : tapped_PhotoFrame(iButtonGroup);
				break;
			case PANEL_ID_BLUE							   : tapped_Panel_Blue();
				break;
			case PANEL_ID_RED							   : tapped_Panel_Red();
				break;
			case PANEL_ID_YELLOW						   : tapped_Panel_Yellow();
				break;
			case PANEL_ID_GREEN							   : tapped_Panel_Green();
				break;
			case PANEL_ID_ORANGE						   : tapped_Panel_Orange();
				break;
			case PANEL_ID_PURPLE						   : tapped_Panel_Purple();
				break;
		}
	}

	private void tapped_AirController(Item iWindowItem) {
		// Needs no selected item: the tapped item is simply swapped for the no-cover version.
		replaceItem(iWindowItem, "AirController_NoCover");
	}

	private void tapped_AirController_NoCover(Item iWindowItem) {
		string targetItemId = "Battery";
		Item selectItem = mMenu_ItemSlot.getSelectedItem();
		// Combines only when Battery is the slot selection; with no selection or another item, the
		// tap does nothing.
		if(selectItem == null || selectItem.getStringID() != targetItemId ){
			return;
		}
		replaceMixItem("AirController_IntoBattery", iWindowItem, selectItem);
	}

	private void tapped_PhotoFrame(ButtonGroup iButtonGroup) {
		Item pitem = mMenu_ItemSlot.getSelectedItem();
		if(pitem == null) {
			return;
		}
		// Only a left or right photo part is accepted; that part is consumed, but the frame item
		// stays and no item window opens.
		if(pitem.getStringID() != "PhotoParts_Left" && pitem.getStringID() != "PhotoParts_Right") {
			return;
		}
		mMenu_ItemSlot.removeItem(pitem);
		DialogUI_PhotoFrame dialog = iButtonGroup.GetComponent<DialogUI_PhotoFrame>();
		dialog.updateStatus();

		SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SEList.ADD_PHOTO_PARTS);
	}

	private void tapped_Panel_Blue() {
		Item pitem = mMenu_ItemSlot.getSelectedItem();
		if(pitem == null) {
			return;
		}
		Item newItem = mItems.GetItem(PANEL_ID_BLUE);
		// Example: with Panel_Red selected, tapping blue removes both and adds Panel_Purple;
		// selecting blue itself or any other item matches no case, so nothing changes.
		switch ( pitem.getStringID() ) {
			case PANEL_ID_RED     : replaceMixItem(PANEL_ID_PURPLE, newItem, pitem);
				break;
			case PANEL_ID_YELLOW  : replaceMixItem(PANEL_ID_GREEN , newItem, pitem);
				break;
		}
	}
	
	private void tapped_Panel_Red() {
		Item pitem = mMenu_ItemSlot.getSelectedItem();
		if(pitem == null) {
			return;
		}
		Item newItem = mItems.GetItem(PANEL_ID_RED);
		switch ( pitem.getStringID() ) {
			case PANEL_ID_BLUE    : replaceMixItem(PANEL_ID_PURPLE, newItem, pitem);
				break;
			case PANEL_ID_YELLOW  : replaceMixItem(PANEL_ID_ORANGE, newItem, pitem);
				break;
		}
	}
	
	private void tapped_Panel_Yellow() {
		Item pitem = mMenu_ItemSlot.getSelectedItem();
		if(pitem == null) {
			return;
		}
		Item newItem = mItems.GetItem(PANEL_ID_YELLOW);
		switch ( pitem.getStringID() ) {
			case PANEL_ID_BLUE    : replaceMixItem(PANEL_ID_GREEN , newItem, pitem);
				break;
			case PANEL_ID_RED     : replaceMixItem(PANEL_ID_ORANGE, newItem, pitem);
				break;
		}
	}

	private void tapped_Panel_Green() {
		// Splitting ignores the slot selection: the mixed panel is removed, the selection cleared
		// and the window closed before both parts are added back by ID.
		Item pgreenItem = mItems.GetItem(PANEL_ID_GREEN);
		mMenu_ItemSlot.removeItem(pgreenItem);
		mMenu_ItemSlot.releaseSelectSlot();
		mUIWindouManager.close();

		mMenu_ItemSlot.addItem(PANEL_ID_BLUE);
		mMenu_ItemSlot.addItem(PANEL_ID_YELLOW);
	}

	private void tapped_Panel_Orange() {
		Item porangeItem = mItems.GetItem(PANEL_ID_ORANGE);
		mMenu_ItemSlot.removeItem(porangeItem);
		mMenu_ItemSlot.releaseSelectSlot();
		mUIWindouManager.close();

		mMenu_ItemSlot.addItem(PANEL_ID_RED);
		mMenu_ItemSlot.addItem(PANEL_ID_YELLOW);
	}

	private void tapped_Panel_Purple() {
		Item ppurpleItem = mItems.GetItem(PANEL_ID_PURPLE);
		mMenu_ItemSlot.removeItem(ppurpleItem);
		mMenu_ItemSlot.releaseSelectSlot();
		mUIWindouManager.close();

		mMenu_ItemSlot.addItem(PANEL_ID_RED);
		mMenu_ItemSlot.addItem(PANEL_ID_BLUE);
	}

	//
	// use
	//
	private void useItem(Item iTargetItem, Item iUseItem)
	{
	}
	//
	// replace
	//
	private void replaceItem(Item iFromeItem, string iToItemID)
	{
		// Looks up the target by ID, then reuses the item overload.
		replaceItem(iFromeItem, mItems.GetItem(iToItemID));
	}
	private void replaceItem(Item iFromeItem, Item iToItem)
	{
		mMenu_ItemSlot.removeItem(iFromeItem);
		addItem(iToItem);
	}
	private void replaceMixItem(string iToItemID, Item iDialogSelectedItem, Item iUserSelectedItem)
	{
		replaceMixItem(mItems.GetItem(iToItemID), iDialogSelectedItem, iUserSelectedItem);
	}
	private void replaceMixItem(Item iToItem, Item iDialogSelectedItem, Item iUserSelectedItem)
	{
		// Both ingredients leave the slot before the single result is added.
		mMenu_ItemSlot.removeItem(iDialogSelectedItem);
		mMenu_ItemSlot.removeItem(iUserSelectedItem);
		addItem(iToItem);
	}
	private void addItem(Item iAddItem)
	{
		mMenu_ItemSlot.addItem (iAddItem);
		// Opens a window showing the newly added item; the selection is released afterwards so the
		// next tap starts without a selected ingredient.
		mUIWindouManager.openItemWindow(gameObject, Vector3.zero, iAddItem, 0);
		mMenu_ItemSlot.releaseSelectSlot();
	}
	
	
	//	Unity function
	//
	private void Awake () {
		// A duplicate returns here after destroying its object, so its cached fields are never
		// assigned.
		if(!setupSingleton()) return;
		mItems					= SingletonMonoBehaviour<Items>.GetInstance();
		mMenu_ItemSlot			= Menu_ItemSlot.getInstamce();
		mUIWindouManager		= SingletonMonoBehaviour<UIWindowManager>.GetInstance();
	}

	private bool setupSingleton() {
		if(sInstance) {
			Destroy(gameObject);
			return false;
		}
		sInstance = this;
		return true;
	}
}
