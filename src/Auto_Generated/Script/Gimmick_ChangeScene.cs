using UnityEngine;

/// <summary>
/// Gimmick_Change scene.
/// </summary>
public class Gimmick_ChangeScene : GimmickController_Base {

    /// <summary>
    /// The is change.
    /// </summary>
    public Scene changeScene;

    /// <summary>
    /// Action.
    /// </summary>
    /// <param name="iTapBehaviour">I tap behaviour.</param>
    public override void Tapped(TapBehaviour iTapBehaviour) {
        base.Tapped(iTapBehaviour);
        SceneManager.GetInstance().changeScene(changeScene);
    }
}
