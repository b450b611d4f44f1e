/*
 * Holds one colour panel taken from the item slot menu and lights a lamp when the held panel
 * matches correctColor. Taps on the panel area place, mix or return panels through inputPanel.
 * Every placement goes through setPanel(Item), which keeps mInputedPanel and the prefab under
 * panelLocator in step. The input button checks for a match, turns the lamp on once and notifies
 * the entrance gimmick. Lamp state and panel ID are saved under a key built from correctColor, so
 * two switches with the same correctColor would share one save entry.
 */
using UnityEngine;
using System;

public class PanelSwitch : BRMenu, ISaveLoad
{
	public Switch lampSwitch;
	public Transform panelLocator;
	public PanelColor correctColor;
	public Gimmick_Entrance gimmiickEntrance;
	public SEList inputSE;
	
	/// <summary>
	/// Appending the enum adds its name to this prefix, e.g. PANEL_SWITCH_RED for correctColor RED.
	/// </summary>
	private const String SAVE_KEY_FORMAT = "PANEL_SWITCH_";
	private const String PANEL_RESOUCE_PATH_FORMAT = "Gimmicks/Panels/";
	private const String PANEL_ID_BLUE = "Panel_Blue";
	private const String PANEL_ID_RED = "Panel_Red";
	private const String PANEL_ID_YELLOW = "Panel_Yellow";
	private const String PANEL_ID_GREEN = "Panel_Green";
	private const String PANEL_ID_ORANGE = "Panel_Orange";
	private const String PANEL_ID_PURPLE = "Panel_Purple";
	/// <summary>
	/// The placed panel, or null; only setPanel(Item) sets it and only returnPanel clears it.
	/// </summary>
	private Item mInputedPanel;
	private Menu_ItemSlot mMenu_ItemSlot;
	
	#region ISaveLoad
	void ISaveLoad.save(SaveData iSaveData)
	{
		String lSaveKey = SAVE_KEY_FORMAT + correctColor;
		iSaveData.set(lSaveKey, "lampSwitch", lampSwitch.isSwitch());
		
		if (mInputedPanel == null) {
			iSaveData.set(lSaveKey, "mInputedPanel", String.Empty);
		} else {
			iSaveData.set(lSaveKey, "mInputedPanel", mInputedPanel.getStringID());
		}
	}
	
	void ISaveLoad.load(SaveData iSaveData)
	{
		Items items;
		String lSaveKey = SAVE_KEY_FORMAT + correctColor;
		lampSwitch.setSwitch(iSaveData.get(lSaveKey, "lampSwitch", false));

		String lItemID = iSaveData.get(lSaveKey, "mInputedPanel", String.Empty);
		items = SingletonMonoBehaviour<Items>.GetInstance();
		// setPanel ignores anything that is not one of the six panels, so a save with no panel
		// places nothing; it uses mMenu_ItemSlot, which Awake sets before loading.
		setPanel(items.GetItem(lItemID));
	}
	#endregion
	
	
	public bool isSwitch()
	{
		return lampSwitch.isSwitch();
	}
	
	public override void OnButtonActionHandler (BRMenuButton iButton)
	{
		base.OnButtonActionHandler (iButton);
		
		if (iButton.name == "Button") {
			inputButtonAction();		//入力ボタンを押している場合
		}  else if(iButton.name == "TapPanelRange") { //パネル置きを押している場合
			inputPanel();
		}
	}

	/** パネルを入力
	 */ 
	private void inputPanel()
	{
		// Three cases: a mixed panel (green, orange, purple) cannot be mixed further, so a tap
		// gives it back; an empty pedestal takes the selected item; a blue, red or yellow panel
		// tries to mix with the selected item.
		if (isMixedPanel()) {
			returnPanel();
		} else if (mInputedPanel == null) {
			setPanel();
		} else {
			inputMixPanel();
		}
	}

	/** 混合パネル読み込み
	 */
	private void inputMixPanel()
	{
		inputMixPanel(mMenu_ItemSlot.getSelectedItem());
	}
	
	/// <summary>
	/// Only reached while blue, red or yellow is placed, so the switch has no mixed cases. Example:
	/// with blue placed and yellow selected, the pedestal becomes green and yellow leaves the slot;
	/// blue is replaced, not returned. A missing or non-mixing selection gives the placed panel
	/// back.
	/// </summary>
	private void inputMixPanel(Item iItem)
	{
		if (iItem == null) {
			returnPanel();
			return;
		}
		
		switch (mInputedPanel.getStringID()) {
		case PANEL_ID_BLUE:
			if (iItem.getStringID() == PANEL_ID_YELLOW) {
				setPanel(PANEL_ID_GREEN);
				mMenu_ItemSlot.removeItem(iItem);
			} else if (iItem.getStringID() == PANEL_ID_RED) {
				setPanel(PANEL_ID_PURPLE);
				mMenu_ItemSlot.removeItem(iItem);
			} else {
				returnPanel();
			}
			break;
			
		case PANEL_ID_RED:
			if (iItem.getStringID() == PANEL_ID_BLUE) {
				setPanel(PANEL_ID_PURPLE);
				mMenu_ItemSlot.removeItem(iItem);
			} else if (iItem.getStringID() == PANEL_ID_YELLOW) {
				setPanel(PANEL_ID_ORANGE);
				mMenu_ItemSlot.removeItem(iItem);
			} else {
				returnPanel();
			}            
			break;
			
		case PANEL_ID_YELLOW:
			if (iItem.getStringID() == PANEL_ID_BLUE) {
				setPanel(PANEL_ID_GREEN);
				mMenu_ItemSlot.removeItem(iItem);
			} else if (iItem.getStringID() == PANEL_ID_RED) {
				setPanel(PANEL_ID_ORANGE);
				mMenu_ItemSlot.removeItem(iItem);
			} else {
				returnPanel();
			}            
			break;
		}
	}
	
	private bool isUnMixedPanel()
	{
		return isUnMixedPanel(mInputedPanel);
	}
	
	private bool isUnMixedPanel(Item iItem)
	{
		if (iItem == null) return false;
		
		switch (mInputedPanel.getStringID()) {
		case PANEL_ID_BLUE:
		case PANEL_ID_RED:
		case PANEL_ID_YELLOW:
			return true;
			
		default:
			return false;
		}
	}
	
	private bool isMixedPanel()
	{
		if (mInputedPanel == null) return false;
		
		switch (mInputedPanel.getStringID()) {
		case PANEL_ID_GREEN:
		case PANEL_ID_ORANGE:
		case PANEL_ID_PURPLE:
			return true;
			
		default:
			return false;
		}
	}

	private void inputButtonAction()
	{
		SoundManager lSoundManager = SingletonMonoBehaviour<SoundManager>.GetInstance();
		lSoundManager.PlaySE(inputSE);
		
		// The sound plays on every press, but the lamp turns on only once and only for the
		// matching panel; later presses change nothing.
		if (lampSwitch.isSwitch()) return;
		if (!isCorrect()) return;
		
		lampSwitch.setON();
		
		gimmiickEntrance.onInputPanel();
	}

	private void setPanel()
	{
		setPanel(mMenu_ItemSlot.getSelectedItem());
	}

	private void setPanel(String iItemID)
	{
		Items items = SingletonMonoBehaviour<Items>.GetInstance();
		Item item = items.GetItem(iItemID);
		setPanel(item);
	}

	private void setPanel(Item iItem)
	{
		if (!isPanel(iItem)) return;
		
		// Only the first child is destroyed, so the locator is expected to hold at most one panel
		// object.
		if (panelLocator.childCount > 0) { //欠けているパネルの削除
			Destroy(panelLocator.GetChild(0).gameObject);
		}
		
		mInputedPanel = iItem;
		mMenu_ItemSlot.removeItem(iItem);
		mMenu_ItemSlot.releaseSelectSlot();
		
		// The prefab path is the item's string ID, e.g. Gimmicks/Panels/Panel_Green, so each panel
		// ID needs a matching prefab under Resources.
		String lResourcePath = PANEL_RESOUCE_PATH_FORMAT + mInputedPanel.getStringID();
		Transform lPanel = Resources.Load<Transform>(lResourcePath);
		lPanel = Instantiate(lPanel) as Transform;
		lPanel.parent = panelLocator;
		lPanel.localPosition = Vector3.zero;
		lPanel = null;
		Resources.UnloadAsset(lPanel);
	}

	private void returnPanel()
	{
		// Puts the placed panel back in the slot, shows it in the item window at this switch's
		// position, then empties the pedestal; callers reach it only with a panel placed under the
		// locator.
		mMenu_ItemSlot.addItem(mInputedPanel);
		
		SingletonMonoBehaviour<UIWindowManager>.GetInstance().openItemWindow(gameObject, transform.position, mInputedPanel);
		mInputedPanel = null;
		Destroy(panelLocator.GetChild(0).gameObject);//欠けているパネルの削除
	}
	
	private bool isPanel(Item iItem)
	{
		if (iItem == null) return false;
		
		switch (iItem.getStringID()) {
		case PANEL_ID_BLUE:
		case PANEL_ID_RED:
		case PANEL_ID_YELLOW:
		case PANEL_ID_GREEN:
		case PANEL_ID_ORANGE:
		case PANEL_ID_PURPLE:
			return true;
			
		default:
			return false;
		}
	}
 
	/// <summary>
	/// Maps correctColor to its panel ID and compares it with the placed panel; with nothing placed
	/// the result is false.
	/// </summary>
	private bool isCorrect()
	{
		if (mInputedPanel == null) return false;

		String panelStringID = String.Empty;
		
		switch (correctColor) {
		case PanelColor.YELLOW:
			panelStringID = PANEL_ID_YELLOW;
			break;
			
		case PanelColor.RED:
			panelStringID = PANEL_ID_RED;
			break;
			
		case PanelColor.GREEN:
			panelStringID = PANEL_ID_GREEN;
			break;
			
		case PanelColor.BLUE:
			panelStringID = PANEL_ID_BLUE;
			break;
			
		case PanelColor.ORANGE:
			panelStringID = PANEL_ID_ORANGE;
			break;
			
		case PanelColor.PURPLE:
			panelStringID = PANEL_ID_PURPLE;
			break;
		}
		
			if (mInputedPanel.getStringID() == panelStringID) {
				return true;
			}
		
		return false;
	}
	
	#region Unityのコールバック
	private void Awake()
	{
		// The slot menu is fetched before registering and loading, because load places panels
		// through setPanel, which uses it.
		mMenu_ItemSlot = Menu_ItemSlot.getInstamce();

		String lKey = SAVE_KEY_FORMAT + correctColor;
		SingletonMonoBehaviour<SaveData>.GetInstance().addRegister(lKey, this);
		SingletonMonoBehaviour<SaveData>.GetInstance().load(lKey);
	}
	
	private void OnDestroy()
	{
		SaveData lSaveData = SingletonMonoBehaviour<SaveData>.GetInstance();
		// Unity's overloaded bool check skips saving when the SaveData object no longer exists.
		if (!lSaveData) return;
		
		String lSaveKey = SAVE_KEY_FORMAT + correctColor;
		
		// Data is saved before unregistering, so this switch's current state is written.
		lSaveData.save();
		lSaveData.removeRegister(lSaveKey);
	}
	#endregion
}
