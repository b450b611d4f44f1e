/*
 * Keeps the items in hand in the order they were got, shows the icon of the item at each index on
 * the slot button at the same index, and tracks one selected item. A first tap on a slot selects
 * its item, and a second tap on the selected slot opens it in the item window. Awake registers
 * with SaveData under ITEM_SLOT and loads at once, so Items must be awake before this menu; save
 * and load store the count and each item's string ID.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Item slot menu: the items in hand
/// </summary>
public class Menu_ItemSlot : BRMenu, ISaveLoad {
	//
	//	static var
	//
	private static Menu_ItemSlot	sInstance;

	//
	//	var
	//
	private Items					mItems;
	private List<Item>				mHoldItems;		// items in hand, in the order they came
	private Item					mSelectedItem;	// selected item (null: none)
	private BRMenuButton[]			mSlots;			// slot buttons, in order
	private Transform[]				mSlotIcons;		// picture shown on each slot
	//
	//	Const
	//
	private const string	SAVE_KEY		= "ITEM_SLOT";
	private const string	PREFIX_FORMAT	= "{0:000}";
	private const string	KEY_COUNT		= "Count";
	private const string	KEY_STRING_ID	= "StringID";
	//
	//	static function
	//
	public static Menu_ItemSlot getInstamce()
	{
		// This is set in Awake; it is null before then, and the last menu to wake wins.
		return sInstance;
	}

	//
	//	ISaveLoad
	//
	void ISaveLoad.save(SaveData iSaveData)
	{
		iSaveData.set(SAVE_KEY, KEY_COUNT, mHoldItems.Count);
		for(int i = 0; i < mHoldItems.Count; ++i)
		{
			// For i = 3 the prefix is ITEM_SLOT_003, which holds that item's StringID.
			string lPrefix = string.Format(SAVE_KEY + "_" + PREFIX_FORMAT, i);
			iSaveData.set(lPrefix, KEY_STRING_ID, mHoldItems[i].getStringID());
		}
	}

	void ISaveLoad.load(SaveData iSaveData)
	{
		mHoldItems.Clear();
		// With no saved count the default is 0, so a first run starts with empty hands.
		int lCount = iSaveData.get(SAVE_KEY, KEY_COUNT, 0);
		for(int i = 0; i < lCount; ++i)
		{
			string lPrefix = string.Format(SAVE_KEY + "_" + PREFIX_FORMAT, i);
			// An ID that was never saved comes back as the empty string and is passed to GetItem
			// unchanged.
			mHoldItems.Add(mItems.GetItem(iSaveData.get(lPrefix, KEY_STRING_ID, string.Empty)));
		}
		updateSlots();
	}

	//
	//	tapped slot: select its item, or open the selected one in the item window
	//
	public override void OnButtonActionHandler(BRMenuButton iButton)
	{
		int lIndex = System.Array.IndexOf(mSlots, iButton);
		// Taps on buttons that are not slots, or on empty slots past the last item, do nothing and
		// keep the selection.
		if(lIndex < 0 || lIndex >= mHoldItems.Count) return;

		Item lItem = mHoldItems[lIndex];
		// Tapping a different item only selects it; the window opens when the slot already
		// selected is tapped again.
		if(lItem != mSelectedItem){
			mSelectedItem = lItem;
			return;
		}
		UIWindowManager.GetInstance().openItemWindow(gameObject, iButton.transform.position, lItem);
	}

	//
	//	items in hand
	//
	public void addItem(Item iItem)
	{
		iItem.setUnLock(true);
		// The item is unlocked even when already held, but a held item is not added twice.
		if(mHoldItems.Contains(iItem)) return;
		mHoldItems.Add(iItem);
		updateSlots();
	}

	public void addItem(string iStringID)
	{
		addItem(mItems.GetItem(iStringID));
	}

	public void removeItem(Item iItem)
	{
		iItem.use();
		mHoldItems.Remove(iItem);
		// The selection is cleared when the removed item was the selected one.
		if(iItem == mSelectedItem) releaseSelectSlot();
		updateSlots();
	}

	public void removeItem(string iStringID)
	{
		removeItem(mItems.GetItem(iStringID));
	}

	//
	//	selection
	//
	public Item getSelectedItem()
	{
		return mSelectedItem;
	}

	public bool isSelectedItem(Item iItem)
	{
		return iItem == mSelectedItem;
	}

	public void releaseSelectSlot()
	{
		mSelectedItem = null;
	}

	// use up the selected item: false when nothing is selected
	public bool useSelectItem()
	{
		if(mSelectedItem == null) return false;
		removeItem(mSelectedItem);
		return true;
	}

	//
	//	slot pictures
	//
	private void updateSlots()
	{
		for(int i = 0; i < mSlots.Length; ++i)
		{
			updateSlot(i);
		}
	}

	private void updateSlot(int iIndex)
	{
		// Each update destroys every icon and builds them again from the list; held items beyond
		// the number of slots get no icon.
		if(mSlotIcons[iIndex]) Destroy(mSlotIcons[iIndex].gameObject);
		mSlotIcons[iIndex] = null;
		if(iIndex >= mHoldItems.Count) return;

		Transform lIcon = Instantiate(mHoldItems[iIndex].GetIconResource<Transform>()) as Transform;
		lIcon.parent = mSlots[iIndex].transform;
		lIcon.localPosition = Vector3.zero;
		mSlotIcons[iIndex] = lIcon;
	}

	//
	//	Unity function
	//
	private void Awake () {
		sInstance			= this;
		mItems				= Items.GetInstance();
		mHoldItems			= new List<Item>();
		mSelectedItem		= null;
		// Slots come from the child buttons in child order, so the buttons must already be
		// children when this Awake runs.
		mSlots				= GetComponentsInChildren<BRMenuButton>();
		mSlotIcons			= new Transform[mSlots.Length];

		SaveData.GetInstance().addRegister(SAVE_KEY, this);
		SaveData.GetInstance().load(SAVE_KEY);
	}

	private void OnDestroy () {
		SaveData lSaveData = SaveData.GetInstance();
		// SaveData may already be gone when this menu is destroyed; the check keeps the removal
		// off a destroyed object.
		if(!lSaveData) return;
		lSaveData.removeRegister(SAVE_KEY);
	}
}
