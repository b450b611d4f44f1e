/*
 * Toggles between two objects, showing openObject and hiding closeObject or the reverse. Each tap
 * flips mState, and Awake starts closed.
 */
using UnityEngine;

public class Gimmick_Drawer : GimmickController_Base {

    public GameObject openObject;
    public GameObject closeObject;
    private State mState;
    private enum State {
        OPEN,
        CLOSE,
    }
    public override void Tapped(TapBehaviour iTapBehaviour) {
        base.Tapped(iTapBehaviour);

        if (mState == State.CLOSE) {
            open();
        }
        else if (mState == State.OPEN) {
            close();
        }
    }

    /// <summary>
    /// Public, so other code can set the state; both methods keep mState and the two objects in
    /// step.
    /// </summary>
    public void open() {
        mState = State.OPEN;
        openObject.SetActive(true);
        closeObject.SetActive(false);
    }

    public void close() {
        mState = State.CLOSE;
        openObject.SetActive(false);
        closeObject.SetActive(true);
    }

    protected override void Awake() {
        base.Awake();
        mState = State.CLOSE;
        close();
    }
}
