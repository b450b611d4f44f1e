/*
 * Keeps a light switch in step with BrightnessManager: Awake takes the open state from the current
 * light, and each tap toggles through the base and pushes the new state back.
 */
using UnityEngine;

/// <summary>
/// Gimmick_Light button.
/// 電気のスイッチを操作する
/// </summary>
public class Gimmick_LightButton : Gimmick_TappedOpenClose {

    private BrightnessManager mBrightnessManager;

    public override void Tapped(TapBehaviour iTapBehaviour) {
        base.Tapped(iTapBehaviour);
        // Read after base.Tapped so the toggled state is sent.
        mBrightnessManager.setLight(isOpen());
        mBrightnessManager.updateState();
    }

    /// <summary>
    /// Raises the awake event.
    /// </summary>
    protected override void Awake() {
        base.Awake();

        mBrightnessManager = BrightnessManager.GetInstance();
        if (mBrightnessManager.isLight()) {
            open();
        }
        else {
            close();
        }
    }
}
