/*
 * Switches a box between a closed and an open look by keeping one instantiated child for each
 * state. Each child is loaded from Resources and created under this object the first time its
 * state is entered, then reused by toggling active flags, so only one of the two is active. Awake
 * clears both references and forces the closed state, so the closed child exists from the start,
 * and each tap flips the state.
 */
using UnityEngine;

public class Gimmick_WoodedBox : GimmickController_Base {

    private const string OPEN_RESOURCE_PATH = "Gimmicks/WoodBox_Open";
    private const string CLOSE_RESOURCE_PATH = "Gimmicks/WoodBox_Close";

    private Transform mWoodedBox_Open;
    private Transform mWoodedBox_Close;

    private Gimmick_WoodedBox_State mState;

    /// <summary>
    /// Tapped the specified iTapBehaviour.
    /// </summary>
    /// <param name="iTapBehaviour">I tap behaviour.</param>
    public override void Tapped(TapBehaviour iTapBehaviour) {
        if (mState == Gimmick_WoodedBox_State.CLOSE) {
            changeState(Gimmick_WoodedBox_State.OPEN);
        }
        else {
            changeState(Gimmick_WoodedBox_State.CLOSE);
        }
    }

    /// <summary>
    /// Changes the state.
    /// </summary>
    /// <param name="iState">I state.</param>
    public void changeState(Gimmick_WoodedBox_State iState) {
        if (iState == Gimmick_WoodedBox_State.CLOSE) {
            // Unity's Transform truth test is false for a destroyed object, so a destroyed child
            // is recreated below rather than touched.
            if (mWoodedBox_Open) {
                mWoodedBox_Open.gameObject.SetActive(false);
            }
            if (!mWoodedBox_Close) {
                Transform lClosedResource = Resources.Load<Transform>(CLOSE_RESOURCE_PATH);
                mWoodedBox_Close = createWoodedBox(lClosedResource);
            }
            mWoodedBox_Close.gameObject.SetActive(true);
        }
        else
        if (iState == Gimmick_WoodedBox_State.OPEN) {
            if (mWoodedBox_Close) {
                mWoodedBox_Close.gameObject.SetActive(false);
            }
            if (!mWoodedBox_Open) {
                Transform lOpenResource = Resources.Load<Transform>(OPEN_RESOURCE_PATH);
                mWoodedBox_Open = createWoodedBox(lOpenResource);
                // Only a newly created open child gets this fixed offset, overriding the zero
                // position set in createWoodedBox; a reused one keeps its position.
                mWoodedBox_Open.localPosition = new Vector3(-33f, -35f, 0f);
            }
            mWoodedBox_Open.gameObject.SetActive(true);
        }
        // Stored after the visuals switch, so a value other than CLOSE or OPEN changes no object
        // yet still becomes the state.
        mState = iState;
    }

    /// <summary>
    /// Creates the wooded box.
    /// </summary>
    /// <returns>The wooded box.</returns>
    /// <param name="iResource">I resource.</param>
    public Transform createWoodedBox(Transform iResource) {
        Transform lWoodedBox = Instantiate(iResource) as Transform;
        lWoodedBox.parent = this.transform;
        lWoodedBox.localPosition = Vector3.zero;
        iResource = null;
        Resources.UnloadAsset(iResource);
        return lWoodedBox;
    }


    /// <summary>
    /// Raises the awake event.
    /// </summary>
    protected override void Awake() {
        base.Awake();
        mWoodedBox_Open = null;
        mWoodedBox_Close = null;
        changeState(Gimmick_WoodedBox_State.CLOSE);
    }
}
