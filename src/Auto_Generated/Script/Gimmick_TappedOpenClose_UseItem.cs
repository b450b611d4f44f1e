using UnityEngine;

/// <summary>
/// <see cref="Gimmick_TappedOpenClose.cs"/> 
/// + <see cref="Gimmick_OpenClose_CheckGimmick.cs"/> 
/// </summary>
public class Gimmick_TappedOpenClose_UseItem : Gimmick_TappedOpenClose {

    public int checkItemID;
    public SEList lockSE;
    public SEList useItemSE;

    /// <summary>
    /// Tap.
    /// </summary>
    /// <param name="iTapBehaviour">I tap behaviour.</param>
    public override void Tapped(TapBehaviour iTapBehaviour) {
        // While locked, only the lock sound plays and base.Tapped is skipped, so the tap never
        // toggles open/close.
        if (!isUnlocked()) {
            playSE(lockSE);
            return;
        }
        playSE(useItemSE);

        base.Tapped(iTapBehaviour);
    }

    /// <summary>
    /// Determines whether this instance is unlocked.
    /// </summary>
    /// <returns><c>true</c> if this instance is unlocked; otherwise, <c>false</c>.</returns>
    private bool isUnlocked() {
        // A used key item unlocks on its own; otherwise isOpenLock decides from the same item.
        if (isUsedCheckItem()) {
            return true;
        }

        if (isOpenLock()) {
            return true;
        }

        return false;
    }


    /// <summary>
    /// Determines whether this instance is used check item.
    /// </summary>
    /// <returns><c>true</c> if this instance is used check item; otherwise, <c>false</c>.</returns>
    private bool isUsedCheckItem() {
        Item lKeyItem = Items.GetInstance().GetItem(checkItemID);

        // An ID with no item counts as unlocked, so a gimmick without a key item opens freely.
        if (lKeyItem == null) { return true; }

        return lKeyItem.isUsed();
    }

    /// <summary>
    /// Determines whether this instance is open lock.
    /// </summary>
    /// <returns><c>true</c> if this instance is open lock; otherwise, <c>false</c>.</returns>
    private bool isOpenLock() {
        return isSelectItem(Items.GetInstance().GetItem(checkItemID), true);
    }

    /// <summary>
    /// Raises the awake event.
    /// </summary>
    protected override void Awake() {
        base.Awake();
        // Forces the closed state after base setup, whatever base.Awake left.
        close();
    }
}
