/*
 * Changes to changeScene on tap, but only while the menu slot's selected item matches
 * keyItemStringID.
 */
using UnityEngine;

public class Gimmick_ChangeScene_UseItem : GimmickController_Base {

    /// <summary>
    /// The is change.
    /// </summary>
    public Scene changeScene;
    public string keyItemStringID;

    public override void Tapped(TapBehaviour iTapBehaviour) {
        base.Tapped(iTapBehaviour);

        // Passing false only checks the selection, so the key item is not consumed.
        if (mGimmickManager.isSelectedKeyItem(keyItemStringID, false)) {
            SceneManager.GetInstance().changeScene(changeScene);
        }
    }
}
