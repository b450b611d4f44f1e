using UnityEngine;

/// <summary>
/// Gimmick_TV controller.
///  !!注意!!
///  子に変更するべき箱とスイッチが配置されていること
/// </summary>
public class Gimmick_TVController : GimmickController_Base {

    private const string TV_CONTOLLER_ID = "TVController";
    private const string RESOUCE_SCREEN_PATH_FORMAT = "Gimmicks/TVScreen/TVScreen_";
    private const string RESOUCE_NUMBER_PATH_FORMAT = "Gimmicks/TVScreen/Numbers/";


    /// <summary>
    /// The channnel numbers.
    /// 正解のチャンネル
    /// </summary>
    public int[] channnelNumbers;

    public Transform screenLocator;
    public Transform channelLocator;
    public Switch tv_switch;
    public SEList inputedSE;

    // correct numbers
    private const int CORRECT_NUMBER_RED = 1;
    private const int CORRECT_NUMBER_BLUE = 6;
    private const int CORRECT_NUMBER_YELLOW = 7;

    /// <summary>
    /// The m channel.
    /// </summary>
    private int mChannel;

    /// <summary>
    /// Gets the switch.
    /// </summary>
    /// <returns><c>true</c>, if switch was gotten, <c>false</c> otherwise.</returns>
    private bool getSwitch() {
        return tv_switch.isSwitch();
    }

    /// <summary>
    /// Sets the sitch.
    /// </summary>
    /// <param name="iIs">If set to <c>true</c> i is.</param>
    private void setSitch(bool iIs) {
        tv_switch.setSwitch(iIs);
    }

    /// <summary>
    /// Ons the button action handler.
    /// </summary>
    /// <param name="iTapBehaviour">I tap behaviour.</param>
    public override void Tapped(TapBehaviour iTapBehaviour) {
        base.Tapped(iTapBehaviour);
        Item lItm = Menu_ItemSlot.getInstamce().getSelectedItem();


        if (lItm == null || lItm.getStringID() != TV_CONTOLLER_ID) return;

        if (getSwitch()) {
            incrementmChannel();
        } else {
            setSitch(true);
        }


        updateStatus();
        playSE(inputedSE);
    }

    /// <summary>
    /// Updates the status.
    /// </summary>
    private void updateStatus() {
        if (!getSwitch()) {
            Destroy(screenLocator.GetChild(0).gameObject);
            return;
        }

        string lResourcePath = string.Empty;
        switch (mChannel) {
            case CORRECT_NUMBER_BLUE:
            case CORRECT_NUMBER_YELLOW:
            case CORRECT_NUMBER_RED:
                lResourcePath = RESOUCE_SCREEN_PATH_FORMAT + mChannel;
                break;
            default:
                lResourcePath = RESOUCE_SCREEN_PATH_FORMAT + "SandStorm";
                break;
        }


        // remvoe screen
        if (screenLocator.childCount > 0) {
            Transform lOldScreen = screenLocator.GetChild(0);
            Destroy(lOldScreen.gameObject);
        }
        Transform lCreatedScreen = Instantiate(Resources.Load<Transform>(lResourcePath)) as Transform;
        lCreatedScreen.parent = screenLocator;
        lCreatedScreen.localPosition = Vector3.zero;


        updateStatus_Number();
    }

    /// <summary>
    /// Raises the other gimmick update event.
    /// </summary>
    /// <param name="iFinishedGimmick">I finished gimmick.</param>
    public override void onOtherGimmickUpdate(Gimmick iFinishedGimmick) {
        base.onOtherGimmickUpdate(iFinishedGimmick);
    }

    /// <summary>
    /// Raises the awake event.
    /// </summary>
    protected override void Awake() {
        base.Awake();
        setSitch(false);
        mChannel = 1;
    }

    /// <summary>
    /// Increments the MC hannel.
    /// </summary>
    private void incrementmChannel() {
        mChannel++;
        if (mChannel > 12) {
            mChannel = 1;
        }
    }

    /// <summary>
    /// Updates the status_ number.
    /// </summary>
    private void updateStatus_Number() {

        if (!getSwitch()) {
            Destroy(channelLocator.GetChild(0).gameObject);
            return;
        }


        // remvoe screen
        if (channelLocator.childCount > 0) {
            Transform lOldScreen = channelLocator.GetChild(0);
            Destroy(lOldScreen.gameObject);
        }
        string lResourcePath = RESOUCE_NUMBER_PATH_FORMAT + mChannel;
        Transform lCreatedNumber = Instantiate(Resources.Load<Transform>(lResourcePath)) as Transform;
        lCreatedNumber.parent = channelLocator;
        lCreatedNumber.localPosition = Vector3.zero;
    }

}
