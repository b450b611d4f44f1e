/*
 * Runs the ending as a state machine ticked from Update. BEGAN fades in from white and loads the
 * door animation, WHITE_FADE_OUT waits for a fade to finish, DOOR_OPEN plays the door opening and
 * fades again, and MAIN swaps the door for the end screen and opens the ending menu. States reach
 * the scene through GetThis and advance by calling changeState, waiting on TransitionManager's
 * state to know when a fade has ended. The door instance made in BEGAN is shared with the later
 * states through getOpenDoor.
 */
using UnityEngine;
using System;

public class Scene_Ending : SingletonMonoBehaviour<Scene_Ending>
{
	[Serializable]
	class Scene_EndingFSM : BR_FSM<EndingState, Scene_Ending> {}

	private EndingState mState;
	private Scene_EndingFSM mFSM;
	private Animation mOpenDoor;

	public void changeState(EndingState iState)
	{
		mFSM.ChangeState(iState);
	}
	
	public bool isState(EndingState iState)
	{
		return mFSM.GetID() == iState;
	}

	public Animation getOpenDoor()
	{
		return mOpenDoor;
	}
	
	public void loadOpenDoor()
	{
		// Creates the scene copy of the door animation; DOOR_OPEN plays it and MAIN hides it, so
		// it must exist before those states, which BEGAN ensures.
		Animation lOriginal = Resources.Load<Animation>("UIs/OpenDoor");
		mOpenDoor = Instantiate(lOriginal) as Animation;
		lOriginal = null;
		Resources.UnloadAsset(lOriginal);
	}
	
	public void fadeInClearTime()
	{
	}
	
	#region Scene_Protocol
	protected override void Initialize ()
	{
		SingletonMonoBehaviour<AdmobSettings>.GetInstance().BannerViewHide();
		setupFSM();
		changeState(EndingState.BEGAN);
		AnalyticsWrapper.analyticsTrackView("ENDING");
	}
	#endregion
	
	#region FSM
	private void setupFSM()
	{
		// All four states are registered here, before Initialize enters BEGAN.
		mFSM = new Scene_EndingFSM().Init(this) as Scene_EndingFSM;
		mFSM.AddState(EndingState.BEGAN, new SceneEnding_BEGAN());
		mFSM.AddState(EndingState.WHITE_FADE_OUT, new SceneEnding_WHITE_FADE_OUT());
		mFSM.AddState(EndingState.DOOR_OPEN, new SceneEnding_DOOR_OPEN());
		mFSM.AddState(EndingState.MAIN, new SceneEnding_MAIN());
	}
	
	private void Update()
	{
		mFSM.Update();
	}
	#endregion
}

[Serializable]
public class SceneEnding_Core : BR_FSMState<EndingState, Scene_Ending>
{   
	protected new Scene_Ending GetThis()
	{
		return base.GetThis();
	}
}

[Serializable]
public class SceneEnding_BEGAN : SceneEnding_Core
{
	private const float WAIT_TIME = 0.5f;
	private Scene_Ending mThis;
	private float mTimer;
	
	public override void Enter ()
	{
		mThis = GetThis();
		SingletonMonoBehaviour<TransitionManager>.GetInstance().whiteIn();
		mThis.loadOpenDoor();
		mTimer = 0.0f;
	}
	
	public override void Update()
	{
		mTimer += Time.deltaTime;
		
		// Example: at 60 fps the timer passes 0.5 after about 31 frames, and the white fade-out
		// starts.
		if (mTimer > WAIT_TIME) {
			mThis.changeState(EndingState.WHITE_FADE_OUT);
		}
	}
}

[Serializable]
public class SceneEnding_WHITE_FADE_OUT : SceneEnding_Core
{
	private TransitionManager mTransitionManager;
	private Scene_Ending mScene_Ending;

	public override void Enter ()
	{
		mScene_Ending = GetThis();
		mTransitionManager = SingletonMonoBehaviour<TransitionManager>.GetInstance();
		mTransitionManager.whiteFadeOut();
	}
	
	public override void Update()
	{
		if (mTransitionManager.isState(TransitionState.IDLE)) {
			mScene_Ending.changeState(EndingState.DOOR_OPEN);
		}
	}
}

[Serializable]
public class SceneEnding_DOOR_OPEN : SceneEnding_Core
{
	private Scene_Ending mScene_Ending;
	private Animation mOpenDoor;
	private TransitionManager mTransitionManager;
	
	private bool mNextFlag;
	
	public override void Enter ()
	{	
		mTransitionManager = SingletonMonoBehaviour<TransitionManager>.GetInstance();
		mScene_Ending = GetThis();
		mOpenDoor = mScene_Ending.getOpenDoor();
		mOpenDoor.Play("OpenDoor");
		SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SEList.OPEN_DOOR);
		
		mNextFlag = false;
	}
	
	public override void Update()
	{
		// After the animation ends, mNextFlag splits the wait in two: the first idle frame starts
		// a white fade-in, and a later idle frame, once that fade is done, moves to MAIN.
		if (!mOpenDoor.isPlaying) {
			if (mTransitionManager.isState(TransitionState.IN)) return;
			
			if (mTransitionManager.isState(TransitionState.IDLE)) {
				if (!mNextFlag) {
					mTransitionManager.whiteFadeIN();
					mNextFlag = true;
					return;
				} 
				
				mScene_Ending.changeState(EndingState.MAIN);
			}
		}
	}
	
	public override void Exit ()
	{}
}

[Serializable]
public class SceneEnding_MAIN : SceneEnding_Core
{
	private Transform mUI_EndDoor;
	private TransitionManager mTransitionManager;
	private bool mIsFinis;
	private Menu_Ending mMenu_Ending;
	
	public override void Enter ()
	{
		mTransitionManager = SingletonMonoBehaviour<TransitionManager>.GetInstance();
		GetThis().fadeInClearTime();
	}
	
	public override void Update ()
	{
		// Two phases keyed on mUI_EndDoor: first, once no fade-in runs, start a white fade-out,
		// hide the door and load the end door; afterwards, once no fade-in runs, create
		// Menu_Ending, which the mMenu_Ending check keeps to a single creation.
		if (mUI_EndDoor) {
			if (mMenu_Ending) return;
			
			if (mTransitionManager.isState(TransitionState.IN)) return;
			
			mMenu_Ending = SingletonMonoBehaviour<UI_Manager>.GetInstance().create<Menu_Ending>("Menu_Ending");
			return;
		} 

		if (mTransitionManager.isState(TransitionState.IN)) return;
		mTransitionManager.whiteFadeOut();
		GetThis().getOpenDoor().gameObject.SetActive(false);
		
		if (!mUI_EndDoor) {
			loadEndDoor();
		}
	}
	
	private void loadEndDoor()
	{
		Transform lOriginal = Resources.Load<Transform>("UIs/EndDoor");
		mUI_EndDoor = UnityEngine.Object.Instantiate(lOriginal) as Transform;
		lOriginal = null;
		Resources.UnloadAsset(lOriginal);
	}
}
