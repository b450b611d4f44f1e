/*
 * A generic finite-state machine whose states share one owner object of type T_TYPE and are keyed
 * by an ID. Init must run first, because it creates the state dictionary. States are registered
 * with AddState, which also binds each state to this machine. ChangeState calls Exit on the old
 * state and Enter on the new one, and Update forwards to the current state, so Update needs a
 * prior ChangeState. Terminate terminates every state and nulls all fields, so the machine must be
 * initialized again before reuse.
 */
using System.Collections.Generic;

/// <summary>
/// FSM基本クラス
/// </summary>
public class BR_FSM<T_ID, T_TYPE>
{
    private T_TYPE mThis;
    private Dictionary<T_ID, BR_FSMState<T_ID, T_TYPE>> mStateDictionary;
    private BR_FSMState<T_ID, T_TYPE> mState;
    private T_ID mCurrentID;

    public T_TYPE GetThis()
    {
        return mThis;
    }

    public T_ID GetID()
    {
        return mCurrentID;
    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="iThis"></param>
    /// <returns></returns>
    public BR_FSM<T_ID, T_TYPE> Init(T_TYPE iThis)
    {
        mThis = iThis;
        mStateDictionary = new Dictionary<T_ID, BR_FSMState<T_ID, T_TYPE>>();
        mState = null;

        return this;
    }

    /// <summary>
    /// 終了
    /// </summary>
    public void Terminate()
    {
        foreach (BR_FSMState<T_ID, T_TYPE> iState in mStateDictionary.Values)
        {
            iState.Terminate();
        }
        mStateDictionary.Clear();
        mThis = default(T_TYPE);
        mStateDictionary = null;
        mState = null;
    }

    /// <summary>
    /// ステートの追加 
    /// </summary>
    /// <param name="iStateID"></param>
    /// <param name="iState"></param>
    public void AddState(T_ID iStateID, BR_FSMState<T_ID, T_TYPE> iState)
    {
        // GetID reports the last added ID until the first ChangeState, even though no state is
        // current yet. Adding a duplicate ID throws from Dictionary.Add.
        mCurrentID = iStateID;
        mStateDictionary.Add(iStateID, iState.Init(iStateID, this));
    }

    /// <summary>
    /// ステートの取得
    /// </summary>
    /// <param name="iStateID"></param>
    /// <returns></returns>
    public BR_FSMState<T_ID, T_TYPE> GetState(T_ID iStateID)
    {
        // An unregistered ID throws KeyNotFoundException, here and in ChangeState.
        return mStateDictionary[iStateID];
    }

    /// <summary>
    /// ステートの変更
    /// </summary>
    /// <param name="iStateID"></param>
    public void ChangeState(T_ID iStateID)
    {
        if (mState != null)
        {
            mState.Exit();
        }

        // If the ID is unknown, the lookup throws after the old state has already exited.
        mState = mStateDictionary[iStateID];
        mCurrentID = iStateID;
        mState.Enter();
    }
 
    /// <summary>
    /// 更新
    /// </summary>
    public void Update()
    {
        mState.Update();
    }
}

/// <summary>
/// Base state with empty Enter, Update and Exit hooks for subclasses to override; Init stores the
/// ID and owning machine so GetThis can reach the shared owner.
/// </summary>
public class BR_FSMState<T_ID, T_TYPE>
{
    private T_ID mID;
    private BR_FSM<T_ID, T_TYPE> mFSM;

    /// <summary>
    /// 初期化 
    /// </summary>
    /// <param name="iID"></param>
    /// <param name="iFSM"></param>
    /// <returns></returns>
    public virtual BR_FSMState<T_ID, T_TYPE> Init(T_ID iID, BR_FSM<T_ID, T_TYPE> iFSM)
    {
        mID = iID;
        mFSM = iFSM;
        return this;
    }

    /// <summary>
    /// 終了処理
    /// </summary>
    public virtual void Terminate()
    {
        mID = default(T_ID);
        mFSM = null;
    }

    /// <summary>
    /// ステート開始処理
    /// </summary>
    public virtual void Enter()
    {

    }

    /// <summary>
    /// 更新処理
    /// </summary>
    public virtual void Update()
    {

    }

    /// <summary>
    /// ステート終了処理
    /// </summary>
    public virtual void Exit()
    {

    }

    public T_ID GetID()
    {
        return mID;
    }

    public BR_FSM<T_ID, T_TYPE> GetFSM()
    {
        return mFSM;
    }

    /// <summary>
    /// Valid only between Init and Terminate, since mFSM is null outside that range.
    /// </summary>
    public T_TYPE GetThis()
    {
        return mFSM.GetThis();
    }
}
