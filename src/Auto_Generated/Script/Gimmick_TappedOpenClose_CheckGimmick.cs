using UnityEngine;

/// <summary>
/// <see cref="Gimmick_TappedOpenClose.cs"/> 
/// + <see cref="Gimmick_OpenClose_CheckGimmick.cs"/> 
/// </summary>
public class Gimmick_TappedOpenClose_CheckGimmick : Gimmick_TappedOpenClose {

    public int checkGimmickID;
    public SEList lockSE;

    /// <summary>
    /// Tapped the specified iTapBehaviour.
    /// </summary>
    /// <param name="iTapBehaviour">I tap behaviour.</param>
    public override void Tapped(TapBehaviour iTapBehaviour) {
        // While locked a tap only plays the lock sound; the base open and close toggle never runs.
        if (!isUnlocked()) {
            playSE(lockSE);
            return;
        }
        base.Tapped(iTapBehaviour);
    }

    /// <summary>
    /// 状態が変化した時のコールバック
    /// </summary>
    /// <param name="iFinishedGimmick">I finished gimmick.</param>
    public override void onOtherGimmickUpdate(Gimmick iFinishedGimmick) {
        base.onOtherGimmickUpdate(iFinishedGimmick);
        // The base handler runs for every gimmick, but only the key gimmick's update opens or
        // closes this one.
        if (checkGimmickID != iFinishedGimmick.getID()) return;
        
        if (isUnlocked()) {
            open();
        } else {
            close();
        }
    }

    private bool isUnlocked() {
        Gimmick lKeyGimmick = Gimmicks.GetInstance().GetGimmick(checkGimmickID);

        // A key ID with no gimmick counts as unlocked, so it never blocks.
        if (lKeyGimmick == null) {
            return true;
        }

        if (lKeyGimmick.isFinish()) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Raises the awake event.
    /// </summary>
    protected override void Awake() {
        base.Awake();
        // Always starts closed, even when the key gimmick has already finished.
        close();
    }
}
