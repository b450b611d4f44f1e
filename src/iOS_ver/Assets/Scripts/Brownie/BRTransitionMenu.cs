/*
 * Menu driven by a small state machine over a set of legacy animations. Awake starts each
 * animation, caches its clip state and enters BRING_IN, which plays them forward. Once every state
 * has left its 0..length range, the machine moves to BOOT and calls bootUpdate each frame.
 * terminate reverses the animations and enters DISMISS, which calls onTerminateFinish once they
 * run out.
 */
using System;
using UnityEngine;

public class BRTransitionMenu : BRMenu
{
    public Animation[] transitions;
    
    [Serializable]
    private class MenuFSM : BR_FSM<MenuState, BRTransitionMenu> { };
    
    private AnimationState[] mTransitionStates;

    private MenuFSM mFSM;

    public void changeState(MenuState iState)
    {
        mFSM.ChangeState(iState);
    }

    public virtual void bringInUpdate()
    {
    }

    public virtual void onBringInFinish()
    {

    }

    public virtual void bootUpdate()
    {

    }
    
    public virtual void onBootFinish()
    {

    }

    public virtual void terminate()
    {
        foreach (AnimationState iState in mTransitionStates)
        {
            // Clamping to length lets a reversed play start from the end even when a forward play
            // ran past it; speed -1 then runs time down until it drops below zero.
            iState.time = Mathf.Min(iState.time, iState.length);
            iState.speed = -1.0f;
        }

        changeState(MenuState.DISMISS);
    }

    public virtual void onTerminateFinish()
    {
        gameObject.SetActive(false);
    }

    public virtual void onBringIn()
    {
        gameObject.SetActive(true);

        foreach (AnimationState iState in mTransitionStates)
        {
            // Mirrors terminate: time is raised to at least 0 so that a forward play resumes from
            // the start after a reverse play.
            iState.time = Mathf.Max(iState.time, 0.0f);
            iState.speed = 1.0f;
        }
    }

    public bool isPlayingTransitin()
    {
        foreach (AnimationState iState in mTransitionStates)
        {
            // Leaving the range in either direction ends the transition, so forward and reverse
            // plays share one test; with no transitions this returns true.
            if (iState.time > iState.length || iState.time < 0.0f)
            {
                return false;
            }
        }

        return true;
    }

    protected virtual void Awake()
    {
        mTransitionStates = null;
        mTransitionStates = new AnimationState[transitions.Length];
        for (int i = 0; i < transitions.Length; ++i)
        {
            Animation iTrans = transitions[i];
            iTrans.Play();
            // Looks up the Animation by its default clip name, so each entry needs a clip
            // assigned.
            mTransitionStates[i] = iTrans[iTrans.clip.name];
        }
        
        setupFSM();

        changeState(MenuState.BRING_IN);
    }

    protected virtual void Update()
    {
        mFSM.Update();
    }
    
    private void setupFSM()
    {
        mFSM = new MenuFSM().Init(this) as MenuFSM;

        mFSM.AddState(MenuState.BRING_IN, new Menu_BringIn());
        mFSM.AddState(MenuState.DISMISS, new Menu_Disimiss());
        mFSM.AddState(MenuState.BOOT, new Menu_Boot());
    }
}

[Serializable]
public class Menu_Core : BR_FSMState<MenuState, BRTransitionMenu>
{
    protected new BRTransitionMenu GetThis()
    {
        return base.GetThis();
    }
}

[Serializable]
public class Menu_BringIn : Menu_Core
{
    private BRTransitionMenu mThis;

    public override void Enter()
    {
        mThis = GetThis();
        mThis.onBringIn();
    }

    public override void Update()
    {
        mThis.bringInUpdate();
        if (!mThis.isPlayingTransitin())
        {
            // Switches to BOOT before calling onBringInFinish, so that hook runs with the machine
            // already in BOOT.
            mThis.changeState(MenuState.BOOT);
            mThis.onBringInFinish();
        }
    }
}

[Serializable]
public class Menu_Disimiss : Menu_Core
{
    private BRTransitionMenu mThis;

    public override void Enter()
    {
        mThis = GetThis();
    }

    public override void Update()
    {
        // With the default onTerminateFinish, deactivating the object stops further Update calls,
        // so this runs once.
        if (!mThis.isPlayingTransitin())
        {
            mThis.onTerminateFinish();
        }
    }
}

[Serializable]
public class Menu_Boot : Menu_Core
{
    private BRTransitionMenu mThis;

    public override void Enter()
    {
        mThis = GetThis();
    }

    public override void Update()
    {
        mThis.bootUpdate();
    }
}
