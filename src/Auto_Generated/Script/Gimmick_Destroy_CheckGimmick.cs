using UnityEngine;

/// <summary>
/// Gimmick_Destroy_ check gimmick.
/// </summary>
public class Gimmick_Destroy_CheckGimmick : GimmickController_Base {
    public int checkGimmickID;

    /// <summary>
    /// Raises the other gimmick update event.
    /// </summary>
    /// <param name="iFinishedGimmick">I finished gimmick.</param>
    public override void onOtherGimmickUpdate(Gimmick iFinishedGimmick) {
        base.onOtherGimmickUpdate(iFinishedGimmick);
        if (checkGimmickID != iFinishedGimmick.getID()) return;
        updateStatus();
    }

    /// <summary>
    /// Raises the tapped exit event.
    /// </summary>
    /// <param name="iTapBehaviour">I tap behaviour.</param>
    public override void OnTappedExit(TapBehaviour iTapBehaviour) {
        base.OnTappedExit(iTapBehaviour);
    }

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
    private void updateStatus() {
        Gimmick lFinishedGimmick = Gimmicks.GetInstance().GetGimmick(checkGimmickID);

        if (lFinishedGimmick == null) {
            Destroy(this.gameObject);
            return;
        }

        if (lFinishedGimmick.isFinish()) {
            Destroy(this.gameObject);
        }
    }
}
