using UnityEngine;

/// <summary>
/// Gimmick_OpenCLose_ check gimmick.
/// </summary>
public class Gimmick_OpenClose_CheckGimmick : Gimmick_OpenClose {
    public int checkGimmickID;
    public SEList lockSE;

    /// <summary>
    /// Raises the awake event.
    /// </summary>
    protected override void Awake() {
        base.Awake();
        updateStatus();
    }


    /// <summary>
    /// 状態が変化した時のコールバック
    /// </summary>
    /// <param name="iFinishedGimmick">I finished gimmick.</param>
    public override void onOtherGimmickUpdate(Gimmick iFinishedGimmick) {
        base.onOtherGimmickUpdate(iFinishedGimmick);
        if (checkGimmickID != iFinishedGimmick.getID()) return;
        updateStatus();
    }

    /// <summary>
    /// Raises the tapped enter event.
    /// </summary>
    /// <param name="iTapBehaviour">I tap behaviour.</param>
    public override void OnButtonActionHandler(TapBehaviour iTapBehaviour) {
        base.OnButtonActionHandler(iTapBehaviour);
        updateStatus();
        if(!isOpen()) {
            Debug.Log("hoho");
            playSE(lockSE);
        }
    }

    /// <summary>
    /// 現在の状態で開く、閉めるを切り替える
    /// </summary>
    private void updateStatus() {
        Gimmick lKeyGimmick = Gimmicks.GetInstance().GetGimmick(checkGimmickID);
        if (lKeyGimmick.isFinish()) {
            open();
        } else {
            close();
        }
    }
}
