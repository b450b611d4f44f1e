/*
 * Runs screen transitions with a white blind, an animation loaded from Resources on first use and
 * parented under this manager. A small state machine holds IDLE or IN. Starting either fade plays
 * an animation and enters IN. Transition_IN returns to IDLE when the animation stops, which is the
 * state SceneManager waits for before loading. Update drives the state machine each frame.
 */
using UnityEngine;
using System.Collections;
using System;

public class TransitionManager : SingletonMonoBehaviour<TransitionManager>
{
	[Serializable]
	class TransitionFSM : BR_FSM<TransitionState, TransitionManager> {}
	
	public const string WHITE_FADE_IN_NAME = "WhiteBlind_FadeIn";
	public const string WHITE_FADE_OUT_NAME = "WhiteBlind_FadeOut";

	private Animation mWhiteBlind;
	private TransitionFSM mFSM;
	
	public Animation getWhiteBlinde()
	{
		return mWhiteBlind;
	}
	
	public void changeState(TransitionState iState)
	{
		mFSM.ChangeState(iState);
	}
	
	public TransitionState getState()
	{
		return mFSM.GetID();
	}
	
	public bool isState(TransitionState iState)
	{
		return mFSM.GetID() == iState;
	}
	
	public void whiteOut()
	{
		if (!mWhiteBlind) { loadWhiteBlind(); }

		// Makes the blind fully transparent at once, with no animation and no state change.
		mWhiteBlind.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
	}
	
	public void whiteIn()
	{
		if (!mWhiteBlind) { loadWhiteBlind(); }
		
		mWhiteBlind.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
	}

	public void whiteFadeIN()
	{
		if (!mWhiteBlind) { loadWhiteBlind(); }

		// The blind is created before entering IN, because Transition_IN reads it through
		// getWhiteBlinde.
		changeState(TransitionState.IN);
		mWhiteBlind.Play(WHITE_FADE_IN_NAME);
	}
	
	//白カラ表示スル
	public void whiteFadeOut()
	{
		if (!mWhiteBlind) { loadWhiteBlind(); }

		// The fade-out also enters IN, so anything waiting for IDLE waits for either fade.
		changeState(TransitionState.IN);
		mWhiteBlind.Play(WHITE_FADE_OUT_NAME);
	}

	public void transitionEnd()
	{
		changeState(TransitionState.IDLE);
	}
	
	#region Initialize
	protected override void Initialize()
	{
		setupFSM();
		// Starting in IDLE means nothing waits until a fade is requested.
		mFSM.ChangeState(TransitionState.IDLE);
	}
	
	private void Update()
	{
		mFSM.Update();
	}

	private void setupFSM()
	{
		mFSM = new TransitionFSM().Init(this) as TransitionFSM;
		mFSM.AddState(TransitionState.IDLE, new Transition_IDLE());
		mFSM.AddState(TransitionState.IN, new Transition_IN());
	}

	private void loadWhiteBlind()
	{
		Animation lOriginal = Resources.Load<Animation>("UIs/WhiteBlind");
		mWhiteBlind = Instantiate(lOriginal) as Animation;
		mWhiteBlind.transform.parent = transform;
		// Places the blind at a local z of -800 under the manager.
		mWhiteBlind.transform.localPosition = Vector3.back * 800;
		lOriginal = null;
		Resources.UnloadAsset(lOriginal);
	}
	#endregion
	
	private void fade(float iFrom, float iTo, float iTime)
	{
		Hashtable lArg = new Hashtable();
		lArg.Add("from", iFrom);
		lArg.Add("to", iTo);
		lArg.Add("time", iTime);
		lArg.Add("onupdate", string.Empty);
		lArg.Add("oncomplete", "transitionEnd");
		lArg.Add("oncompletetarget", gameObject);
		
		iTween.ValueTo(gameObject, lArg);
	}
}
