using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Gimmick controller manager.
/// </summary>
public class GimmickManager : SingletonMonoBehaviour<GimmickManager> {

    private GimmickControllerDictionay mGimmickControllers;
    private Menu_ItemSlot mMenu_ItemSlot;
    private Items mItems;
    private Gimmick mGimmicks;

    #region 公開メソッド
    /// <summary>
    /// Use item (delete item) condition.
    /// </summary>
    /// <param name="iKeyItemStringID">I key item string I.</param>
    /// <param name="iIsKeyItemDelete">If set to <c>true</c> i is key item delete.</param>
    public bool isSelectedKeyItem(string iKeyItemStringID, bool iIsKeyItemDelete) {
        return isSelectedKeyItem(mItems.GetItem(iKeyItemStringID), iIsKeyItemDelete);
    }

    public bool isSelectedKeyItem(int iKeyItemID, bool iIsKeyItemDelete) {
        return isSelectedKeyItem(mItems.GetItem(iKeyItemID), iIsKeyItemDelete);
    }

    public bool isSelectedKeyItem(Item iKeyItem, bool iIsKeyItemDelete) {

        if (!isMenuItemSlotSelectedItem(iKeyItem)) {
            return false;
        }

        return !iIsKeyItemDelete || mMenu_ItemSlot.useSelectItem();
    }

    private bool isMenuItemSlotSelectedItem(Item iItem) {
        if (!mMenu_ItemSlot) {
            mMenu_ItemSlot = Menu_ItemSlot.getInstamce();
        }
        return mMenu_ItemSlot.isSelectedItem(iItem);
    }

    /// <summary>
    /// Gets the gimmick controller.
    /// </summary>
    /// <returns>The gimmick controller.</returns>
    /// <param name="iID">I I.</param>
    public GimmickController_Base getGimmickController(int iID) {
        return mGimmickControllers.Get(iID);
    }

    /// <summary>
    /// Akkaunts the gimmick controller.
    /// </summary>
    /// <param name="iGimmickController">I gimmick controller.</param>
    public void addRegister(GimmickController_Base iGimmickController) {
        int lKey = iGimmickController.getID();
        if (mGimmickControllers.ContainsKey(iGimmickController.getID())) {
            Debug.Log("Add Resigiter Key[" + lKey + "] is already exists.");
            return;
        }
        mGimmickControllers.Add(lKey, iGimmickController);
    }

    /// <summary>
    /// Removes the register.
    /// </summary>
    /// <param name="iGimmickController">I gimmick controller.</param>
    public void removeRegister(GimmickController_Base iGimmickController) {
        removeRegister(iGimmickController.getID());
    }

    /// <summary>
    /// Removes the register.
    /// </summary>
    /// <param name="iKey">I key.</param>
    public void removeRegister(int iKey) {
        if (!mGimmickControllers.ContainsKey(iKey)) {
            Debug.Log("Remove Register Key[" + iKey + "] is not found.");
            return;
        }
        mGimmickControllers.Remove(iKey);
    }

    /// <summary>
    /// Updates the active gimmick controlls.
    /// </summary>
    public void updateActiveGimmickControllers(Gimmick iFinishedGimmick) {
        var gimmickControlls = new GimmickController_Base[mGimmickControllers.Count];
        this.mGimmickControllers.Values.CopyTo(gimmickControlls, 0);

        for (int i = gimmickControlls.Length-1; i >= 0; i--) {
            gimmickControlls[i].onOtherGimmickUpdate(iFinishedGimmick);
        }
    }
    #endregion

    #region Life Cycle
    /// <summary>
    /// Initialize this instance.
    /// </summary>
    protected override void Initialize() {
        mGimmickControllers = new GimmickControllerDictionay(null, 0);
        mItems = Items.GetInstance();
    }
    #endregion

    [System.Serializable]
    private class GimmickControllerDictionay : IIdentifiableDictionary<int, GimmickController_Base>
    {
        public GimmickControllerDictionay(GimmickController_Base iGimmickController, int iInvalID) : base(iGimmickController, iInvalID) {
        }
    }
}
