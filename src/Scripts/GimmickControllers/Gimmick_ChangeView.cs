using UnityEngine;

/// <summary>
/// Gimmick_Change view.
/// Viewを変更するギミック
/// </summary>
public class Gimmick_ChangeView : GimmickController_Base {

    public string changeViewStringID;

    /// <summary>
    /// Action.
    /// </summary>
    /// <param name="iTapBehaviour">I tap behaviour.</param>
    public override void Tapped(TapBehaviour iTapBehaviour) {
        base.Tapped(iTapBehaviour);

        ViewerManager.GetInstance().changeView(changeViewStringID, true);
    }
}
