/*
 * Puts a key-item check in front of the inherited view change. Until the key item counts as used,
 * a tap goes through only when the selected slot item matches keyItemID; otherwise tappedComment
 * is shown and the view stays.
 */
using UnityEngine;

/// <summary>
/// Gimmick_Change view_ check item.
/// </summary>
public class Gimmick_ChangeView_CheckItem : Gimmick_ChangeView {
    public int keyItemID;
    public string tappedComment;
    public string itemUseComment;
    public bool isUseItemDelete = true;

    private Item mKeyItem;

    /// <summary>
    /// Tapped.
    /// </summary>
    /// <param name="iTapBehaviour">I tap behaviour.</param>
    public override void Tapped(TapBehaviour iTapBehaviour) {
        // The manager is fetched here when the inherited field is still unset.
        if (!mGimmickManager) {
            mGimmickManager = GimmickManager.GetInstance();
        }

        // Once the key item is used, the check is skipped and every tap changes the view.
        if (!mKeyItem.isUsed()) {
            // With isUseItemDelete true the item must also be consumed; if consuming fails, this
            // branch shows tappedComment too.
            if (!mGimmickManager.isSelectedKeyItem(keyItemID, isUseItemDelete)) {
                if (tappedComment != string.Empty) {
                    UIWindowManager.GetInstance().openTextWindow(this.gameObject, tappedComment);
                }
                return;
            } else {
                if (itemUseComment != string.Empty) {
                    UIWindowManager.GetInstance().openTextWindow(this.gameObject, itemUseComment);
                }
            }
        }
        base.Tapped(iTapBehaviour);
    }



    /// <summary>
    /// Raises the awake event.
    /// </summary>
    protected override void Awake() {
        base.Awake();
        mKeyItem = Items.GetInstance().GetItem(keyItemID);
    }
}
