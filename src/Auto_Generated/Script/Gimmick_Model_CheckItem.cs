using UnityEngine;

/// <summary>
/// Gimmick_Model_check item.
/// </summary>
public class Gimmick_Model_CheckItem : GimmickController_Base {
    public int keyItemID;

    private Item mKeyItem;

    /// <summary>
    /// Raises the other gimmick update event.
    /// </summary>
    /// <param name="iFinishedGimmick">I finished gimmick.</param>
    public override void onOtherGimmickUpdate(Gimmick iFinishedGimmick) {
        base.onOtherGimmickUpdate(iFinishedGimmick);
        updateStatus();
    }

    /// <summary>
    /// Updates the status.
    /// </summary>
    private void updateStatus() {
        if (mKeyItem.isUnLock()) {
            Destroy(this.gameObject);
        }
    }


    /// <summary>
    /// Raises the awake event.
    /// </summary>
    protected override void Awake() {
        base.Awake();
        mKeyItem = Items.GetInstance().GetItem(keyItemID);
        updateStatus();
    }
}
