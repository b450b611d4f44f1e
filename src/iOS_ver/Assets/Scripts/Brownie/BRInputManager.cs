/*
 * Tracks up to five simultaneous touches, smoothing Unity's per-frame touch list into persistent
 * per-finger slots. Each frame, Update clears the update flag of every tracked slot. It then
 * copies each Unity touch into the local Touch struct and routes it by finger ID, either to the
 * slot already bound to that ID or to the first free slot. Finally it runs lateUpdate on every
 * tracked slot and unbinds the slots that report they are no longer touching. Callers read results
 * by active-slot index or by finger ID.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// タッチ入力用のマネージャークラス
/// </summary>
public class BRInputManager : SingletonMonoBehaviour<BRInputManager>
{
    /// <summary>
    /// One pooled slot that follows a single finger across frames; mIsUpdate records whether the
    /// slot has already received input in the current frame.
    /// </summary>
    private class TouchState
    {
        private bool mIsUpdate;
        private bool mIsTouch;
        private Touch mTouch;

        public TouchState()
        {
            mIsUpdate = false;
            mIsTouch = false;
            mTouch = Touch.DEFAULT;
        }

        /// <summary>
        /// フィンガー識別子の取得
        /// </summary>
        /// <returns></returns>
        public int getFingerID()
        {
            return mTouch.FingerID;
        }

        /// <summary>
        /// タッチ状態の取得
        /// </summary>
        /// <returns></returns>
        public bool isTouch()
        {
            return mIsTouch;
        }

        /// <summary>
        /// タッチ情報の取得
        /// </summary>
        /// <param name="oTouch"></param>
        /// <returns></returns>
        public bool getTouch(out Touch oTouch)
        {
            oTouch = this.mTouch;
            return this.mIsTouch;
        }

        /// <summary>
        /// 更新フラグの設定
        /// </summary>
        /// <param name="iIs"></param>
        public void setIsUpdate(bool iIs)
        {
            mIsUpdate = iIs;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="iTouch"></param>
        public void update(Touch iTouch)
        {
            // A second report for the same finger within one frame is ignored until
            // BRInputManager.Update clears the flag.
            if (mIsUpdate)
            {
                return;
            }

            // A newly bound slot always starts as Began with zero delta, whatever phase Unity
            // reported.
            if (!mIsTouch)
            {
                // タッチ開始
                this.mIsTouch = true;
                mTouch = iTouch;
                mTouch.Phase = TouchPhase.Began;
                mTouch.DeltaPosition = Vector2.zero;
            }
            else
            {
                if (iTouch.FingerID != mTouch.FingerID)
                {
                    // フィンガー識別子が一致しない場合は更新しない
                    return;
                }
                // Delta is computed from the stored position, not taken from Unity. For example,
                // stored (10,20) and new (13,20) give delta (3,0), so the phase is Moved; an
                // unchanged position gives Stationary. A reported Ended phase takes precedence
                // over both.
                mTouch.DeltaPosition = iTouch.Position - mTouch.Position;
                mTouch.Position = iTouch.Position;

                if (iTouch.Phase == TouchPhase.Ended)
                {
                    // タッチ終了
                    mTouch.Phase = TouchPhase.Ended;

                }
                else if (mTouch.DeltaPosition == Vector2.zero)
                {
                    // 静止状態
                    mTouch.Phase = TouchPhase.Stationary;

                }
                else
                {
                    // 移動状態
                    mTouch.Phase = TouchPhase.Moved;
                }
            }
            mIsUpdate = true;
        }

        /// <summary>
        /// 後フレーム更新
        /// </summary>
        /// <returns></returns>
        public bool lateUpdate()
        {
            // A finger missing from this frame's input is released in two steps. The first missed
            // frame turns the touch into a synthetic Ended with zero delta and keeps the slot
            // active. The next missed frame frees the slot and returns false. A touch already
            // marked Ended is freed on its first missed frame.
            if (!mIsUpdate && mIsTouch)
            {
                if (mTouch.Phase == TouchPhase.Ended)
                {
                    mIsTouch = false;
                    int fingerId = mTouch.FingerID;
                    mTouch = Touch.DEFAULT;
                    // The finger ID is kept after the reset so Update can still find this slot's
                    // dictionary key and remove it.
                    mTouch.FingerID = fingerId;
                }
                else
                {
                    mTouch.Phase = TouchPhase.Ended;
                    mTouch.DeltaPosition = Vector2.zero;
                }
            }
            return mIsTouch;
        }
    }

    /// <summary>
    /// 構造体：タッチ
    /// </summary>
    public struct Touch
    {
        public int FingerID;
        public TouchPhase Phase;
        public Vector2 Position;
        public Vector2 DeltaPosition;
        /// <summary>
        /// Returned whenever no touch is available: FingerID -1 and phase Canceled.
        /// </summary>
        public static readonly Touch DEFAULT = new Touch(-1,
                                                          TouchPhase.Canceled,
                                                          Vector2.zero,
                                                          Vector2.zero
                                                         );
        public Touch(int iFingerID,
                      TouchPhase iPhase,
                      Vector2 iPosition,
                      Vector2 iDeltaPosition)
        {
            FingerID = iFingerID;
            Phase = iPhase;
            Position = iPosition;
            DeltaPosition = iDeltaPosition;
        }
    }

    //! タッチ最大数
    public const int TOUCH_MAX = 5;
    /// <summary>
    /// Fixed pool of slots; the dictionary maps each finger ID currently in use to its slot.
    /// </summary>
    private TouchState[] mTouchStates;
    private Dictionary<int, TouchState> mTouchStateDictionary;

    /// <summary>
    /// タッチ数の取得
    /// </summary>
    /// <returns></returns>
    public int getTouchCount()
    {
        // The count includes touches that are in their synthetic Ended frame.
        return mTouchStateDictionary.Count;
    }

    /// <summary>
    /// タッチ情報の取得
    /// </summary>
    /// <param name="oTouch"></param>
    /// <returns></returns>
    public bool getTouch(out Touch oTouch)
    {
        return getTouch(out oTouch, 0);
    }

    /// <summary>
    /// タッチ情報の取得
    /// </summary>
    /// <param name="oTouch"></param>
    /// <param name="iIndex"></param>
    /// <returns></returns>
    public bool getTouch(out Touch oTouch, int iIndex)
    {
        // The index counts only active slots, in array order rather than dictionary order. For
        // example, if slots 0 and 2 are active, index 1 returns slot 2 and index 2 returns
        // DEFAULT.
        int i;
        for (i = 0; i < TOUCH_MAX; ++i)
        {
            if (mTouchStates[i].isTouch())
            {
                if (iIndex == 0)
                {
                    break;
                }
                --iIndex;
            }
        }
        if (i < TOUCH_MAX)
        {
            return mTouchStates[i].getTouch(out oTouch);
        }
        oTouch = Touch.DEFAULT;
        return false;
    }

    /// <summary>
    /// フィンガー識別子からタッチ情報の取得
    /// </summary>
    /// <param name="oTouch"></param>
    /// <param name="iFingerID"></param>
    /// <returns></returns>
    public bool getTouchFromFingerID(out Touch oTouch, int iFingerID)
    {
        if (!mTouchStateDictionary.ContainsKey(iFingerID))
        {
            oTouch = Touch.DEFAULT;
            return false;
        }
        return mTouchStateDictionary[iFingerID].getTouch(out oTouch);
    }

    protected override void Initialize()
    {
        mTouchStates = new TouchState[TOUCH_MAX];
        mTouchStateDictionary = new Dictionary<int, TouchState>();
        for (int i = 0; i < TOUCH_MAX; ++i)
        {
            mTouchStates[i] = new TouchState();
        }
    }

    /// <summary>
    /// Order matters: flags must be cleared before new input is fed, and lateUpdate must run after
    /// all input so that unreported fingers can be detected.
    /// </summary>
    void Update()
    {
        foreach (TouchState iState in mTouchStateDictionary.Values)
        {
            iState.setIsUpdate(false);
        }

        Touch sTouch = Touch.DEFAULT;
        for (int i = 0; i < Input.touchCount; ++i)
        {
            UnityEngine.Touch iTouch = Input.GetTouch(i);
            sTouch.FingerID = iTouch.fingerId;
            sTouch.Phase = iTouch.phase;
            sTouch.Position = iTouch.position;
            sTouch.DeltaPosition = iTouch.deltaPosition;
            updateTouch(sTouch);
        }

        // IDs are collected first because removing entries while enumerating Values would throw.
        // An array of TOUCH_MAX entries is enough because every dictionary entry owns a distinct
        // slot.
        int[] sTouchIDs = new int[TOUCH_MAX];
        int sTouchCount = 0;

        foreach (TouchState iState in mTouchStateDictionary.Values)
        {
            if (!iState.lateUpdate())
            {
                sTouchIDs[sTouchCount] = iState.getFingerID();
                ++sTouchCount;
            }
        }

        for (int i = 0; i < sTouchCount; ++i)
        {
            mTouchStateDictionary.Remove(sTouchIDs[i]);
        }
    }

    private void updateTouch(Touch iTouch)
    {
        if (mTouchStateDictionary.ContainsKey(iTouch.FingerID))
        {
            mTouchStateDictionary[iTouch.FingerID].update(iTouch);
        }
        else
        {
            // When all TOUCH_MAX slots are busy, the extra finger is dropped and never tracked.
            for (int i = 0; i < TOUCH_MAX; ++i)
            {
                if (!mTouchStates[i].isTouch())
                {
                    mTouchStates[i].update(iTouch);
                    mTouchStateDictionary.Add(iTouch.FingerID, mTouchStates[i]);
                    return;
                }
            }
        }
    }
}
