/*
 * Defines the states of TransitionManager's state machine. A shared base gives typed access to the
 * owning manager, IDLE does nothing, and IN polls the blind animation.
 */
using UnityEngine;
using System;


[Serializable]
public class Transition_Core : BR_FSMState<TransitionState, TransitionManager>
{
	protected new TransitionManager GetThis()
	{
		return base.GetThis();
	}
}

[Serializable]
public class Transition_IDLE : Transition_Core
{
}

[Serializable]
public class Transition_IN : Transition_Core
{
	private TransitionManager mThis;
	private Animation mWhiteBlinde;
	
	public override void Enter ()
	{
		mThis = GetThis();
		mWhiteBlinde = mThis.getWhiteBlinde();
	}
	
	public override void Update ()
	{
		// Once the fade animation stops playing, the manager is sent back to IDLE.
		if (!mWhiteBlinde.isPlaying) {
			mThis.transitionEnd();
		}
	}
}
