using UnityEngine;

/// <summary>
/// Gimmick_BrightnessCurtain
/// </summary>
public class Gimmick_BrightnessCurtain : Gimmick_UseItem {

    private BrightnessManager mBrightnessManager;


    /// <summary>
    /// Tap.
    /// </summary>
    /// <param name="iTapBehaviour">I tap behaviour.</param>
    public override void Tapped(TapBehaviour iTapBehaviour) {
        base.Tapped(iTapBehaviour);

        // Runs on every tap after the base handling, whether or not an item was used.
        mBrightnessManager.updateState();
    }

    /// <summary>
    /// Raises the awake event.
    /// </summary>
    protected override void Awake() {
        base.Awake();
        // Tapped uses this with no null check, so the manager must exist when this wakes.
        mBrightnessManager = BrightnessManager.GetInstance();
    }
}
