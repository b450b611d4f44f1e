/*
 * Shows one of two assigned objects according to an open or closed state, with optional sounds.
 * The parameterless open and close play no sound, while the bool overloads play openSE or closeSE
 * first; a missing object is skipped. Awake sets and applies the closed state, so closeObject
 * starts active.
 */
using UnityEngine;

/// Gimmick_Open closed.
/// Gimmickの開け閉め
/// 衝突あり
public class Gimmick_OpenClose : GimmickController_Base {

    public GameObject openObject;
    public GameObject closeObject;

    private State mState;
    public SEList openSE;
    public SEList closeSE;

    protected enum State {
        OPEN,
        CLOSE,
    }

    protected State getState() {
        return mState;
    }

    public bool isOpen() {
        if (getState () == State.OPEN) {
            return true;
        }
        return false;
    }

    protected override void Awake() {
        base.Awake();
        mState = State.CLOSE;
        close();
    }

    protected void playOpenSE() {
        playSE(openSE);
    }

    protected void playCloseSE() {
        playSE(closeSE);
    }

    /// <summary>
    /// ContextMenu lets this be run from the component's menu in the Unity editor, to preview the
    /// open look.
    /// </summary>
    [ContextMenu("OPEN")]
    protected void open() {
        open(false);
    }

    protected void open(bool iPlaySE) {
        if (iPlaySE) playOpenSE();

        mState = State.OPEN;
        if (openObject != null) {
            openObject.SetActive(true);
        }
        if (closeObject != null) {
            closeObject.SetActive(false);
        }
    }

    [ContextMenu("CLOSE")]
    protected void close() {
        close(false);
    }

    protected void close(bool iPlaySE) {
        if (iPlaySE) playCloseSE();

        mState = State.CLOSE;
        if (openObject != null) {
            openObject.SetActive(false);
        }
        if (closeObject != null) {
            closeObject.SetActive(true);
        }
    }
}
