/*
 * A one-shot item gimmick. If the selected slot item matches useItemID (and is consumed when
 * isUseItemDelete), it plays usedItemSE, marks its Gimmick finished and destroys itself; otherwise
 * it plays unUsedItemSE and may show tappedComment.
 */
using UnityEngine;

/// <summary>
/// Gimmick_Use item.
/// Item消費ギミック
/// </summary>
public class Gimmick_UseItem : GimmickController_Base {

    public int useItemID;
    public string tappedComment;
    public string itemUseComment;
    public SEList usedItemSE;
    public SEList unUsedItemSE;

    private Gimmick mGimmick;
    public bool isUseItemDelete = true;

    /// <summary>
    /// Tap.
    /// </summary>
    /// <param name="iTapBehaviour">I tap behaviour.</param>
    public override void Tapped(TapBehaviour iTapBehaviour) {
        base.Tapped(iTapBehaviour);
        GimmickManager lGimmickManager = GimmickManager.GetInstance();

        if (lGimmickManager.isSelectedKeyItem(useItemID, isUseItemDelete)) {
            playSE(usedItemSE);
            mGimmick.setFinish(true);
            Destroy(this.gameObject);
            return;
        }

        playSE(unUsedItemSE);

        // An empty comment opens no window.
        if (tappedComment != string.Empty) {
            UIWindowManager.GetInstance().openTextWindow(this.gameObject, tappedComment);
        }
    }

    /// <summary>
    /// Raises the awake event.
    /// </summary>
    protected override void Awake() {
        // Checked before base.Awake, so an already finished gimmick is destroyed and returns
        // without the base setup.
        mGimmick = Gimmicks.GetInstance().GetGimmick(id);
        if (mGimmick.isFinish()) {
            Destroy(this.gameObject);
            return;
        }
        base.Awake();

    }



}
