using UnityEngine;

/// <summary>
/// Model_ check gimmick.
/// Gimmickの状態をにより表示、非表示を切り替えます。
/// 衝突あり
/// </summary>
public class Gimmick_Model_CheckGimmick : GimmickController_Base {

    public int keyGimmickID;

    /// <summary>
    /// Raises the other gimmick update event.
    /// </summary>
    /// <param name="iFinishedGimmick">I finished gimmick.</param>
    public override void onOtherGimmickUpdate(Gimmick iFinishedGimmick) {
        base.onOtherGimmickUpdate(iFinishedGimmick);

        // Only updates from the key gimmick matter; base handling still runs for every update.
        if (iFinishedGimmick.getID() != keyGimmickID) return;

        onOtherGimmickUpdate();
    }

    /// <summary>
    /// Raises the awake event.
    /// </summary>
    protected override void Awake() {
        base.Awake();
        // Checked at start as well, so a key gimmick that is already finished removes this object
        // at once.
        onOtherGimmickUpdate();
    }

    /// <summary>
    /// Raises the other gimmick update event.
    /// </summary>
    private void onOtherGimmickUpdate() {
        Gimmick lFinishedGimmick = Gimmicks.GetInstance().GetGimmick(keyGimmickID);
        if (lFinishedGimmick.isFinish()) {
            Destroy(this.gameObject);
        }
    }
}
