using UnityEngine;

/// <summary>
/// Gimmick_Open sub view.
/// サブビューを開くギミック(確認中止不可)
/// </summary>
public class Gimmick_OpenSubView : GimmickController_Base
{
    public string addViewStringID = string.Empty;

    /// <summary>
    /// Tap.
    /// </summary>
    /// <param name="iTapBehaviour">I tap behaviour.</param>
    public override void Tapped(TapBehaviour iTapBehaviour)
    {
        openView();
    }

    /// <summary>
    /// Opens the view.
    /// </summary>
    private void openView()
    {
        ViewerManager.GetInstance().changeView(addViewStringID, false);
    }
}
