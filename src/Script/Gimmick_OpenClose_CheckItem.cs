using UnityEngine;

/// <summary>
/// Gimmick_Open close_ check item.
/// Itemの状態で、Gimmicの開閉を指定できます。
/// アクションの中止は出来ません。
/// </summary>
public class Gimmick_OpenClose_CheckItem : Gimmick_OpenClose {
    public int checkItemID;

    /// <summary>
    /// Raises the awake event.
    /// </summary>
    protected override void Awake() {
        base.Awake();
        updateStatus();
    }

    /// <summary>
    /// Updates the status.
    /// </summary>
    protected virtual void updateStatus() {
        Item lKeyItem = Items.GetInstance().GetItem(checkItemID);
        if (lKeyItem.isUsed()) {
            open();
        } else {
            close();
        }
    }
}
