/*
 * Coordinates the main and sub viewers under a three-state machine (STOP, INPUT, TRANSITION) that
 * starts in STOP. View changes and sub-view closing go through isChangeable, which allows them
 * only in INPUT and only when both viewers report that they can change. Each frame it ticks the
 * machine and then enables the touch handler only while changes are allowed. Every changeView
 * overload ends in the View-based one, with TransitionType.NONE as the default.
 */
using UnityEngine;

public class ViewerManager : SingletonMonoBehaviour<ViewerManager>
{
	// FSM のクラス
        [System.Serializable]
	private class ViewerManagerFSM : BR_FSM<ViewerManagerState, ViewerManager>
	{
	}
	
	public MainViewer mainViewer = null;
	public SubViewer subViewer = null;
        public GameObject guide_SwipeDown = null;

	// TransitionControllers
	private ViewController mChangeViewController = null;
	
	private Views mViews = null;
	
	private ViewerManagerFSM mFSM = null;
	
	private TouchHandler mTouchHandler = null;
	private UIWindowManager mUIWindowManager = null;

	/********************/
	/* public functions */
	/********************/
	public MainViewer getMainViewer()
	{
		return mainViewer;
	}
	public SubViewer getSubViewer()
	{
		return subViewer;
	}
	
	public bool isOpenUIWindow()
	{
		return mUIWindowManager.isOpen();
	}
	
	public bool isState(ViewerManagerState iState)
	{
		return mFSM.GetID() == iState;
	}
	public void changeState(ViewerManagerState iState)
	{
		mFSM.ChangeState(iState);
	}
	
	public Viewer getFrontViewer()
	{
                // The sub viewer is in front whenever its state is anything other than CLOSE.
                if (!subViewer.isState(ViewerState.CLOSE)) { return subViewer; }
		return mainViewer;
	}
	
	public bool isChangeable()
	{
                if(! isState(ViewerManagerState.INPUT)){ return false; }
                if (!mainViewer.isChangeable()) { return false; }
                if (!subViewer.isChangeable()) { return false; }

		return true;
	}
	
	public void changeView(int iChangeViewID, bool iIsMainView)
	{
		changeView(mViews.GetView(iChangeViewID), iIsMainView, TransitionType.NONE);
	}
	public void changeView(string iChangeViewStringID, bool iIsMainView)
	{
		changeView(mViews.GetView(iChangeViewStringID), iIsMainView, TransitionType.NONE);
	}
	public void changeView(View iChangeView, bool iIsMainView)
	{
		changeView(iChangeView, iIsMainView, TransitionType.NONE);
	}
	public void changeView(int iChangeViewID, bool iIsMainView, TransitionType iTransitionType)
	{
		changeView(mViews.GetView(iChangeViewID), iIsMainView, iTransitionType);
	}
	public void changeView(string iChangeViewStringID, bool iIsMainView, TransitionType iTransitionType)
	{
		changeView(mViews.GetView(iChangeViewStringID), iIsMainView, iTransitionType);
	}
	public void changeView(View iChangeView, bool iIsMainView, TransitionType iTransitionType)
	{
                // Requests that arrive outside INPUT, or while a viewer cannot change, are dropped
                // rather than queued.
                if(! isChangeable()){ return; }

		if(iIsMainView)
		{
			mainViewer.changeView(iChangeView, iTransitionType);
		}
		else
		{
			subViewer.changeView(iChangeView, iTransitionType);
		}
	}
	
	public void closeSubView()
	{
                if(! isChangeable()){ return; }
                
		subViewer.close();
	}

	/*********************/
	/* Inherited bt Base */
	/*********************/
	protected override void Initialize()
	{
		// The singletons are fetched here, so Update and the public queries depend on Initialize
		// having run first.
		mTouchHandler = SingletonMonoBehaviour<TouchHandler>.GetInstance();
		mUIWindowManager = SingletonMonoBehaviour<UIWindowManager>.GetInstance();
		mViews = SingletonMonoBehaviour<Views>.GetInstance();
		
		mFSM = new ViewerManagerFSM().Init(this) as ViewerManagerFSM;
		mFSM.AddState(ViewerManagerState.STOP, new ViewerManagerState_STOP());
		mFSM.AddState(ViewerManagerState.INPUT, new ViewerManagerState_INPUT());
		mFSM.AddState(ViewerManagerState.TRANSITION, new ViewerManagerState_TRANSITION());
		// The machine starts in STOP, so isChangeable rejects all changes until the state becomes
		// INPUT.
		mFSM.ChangeState(ViewerManagerState.STOP);
	}
	
	/***********************/
	/* Standard  functions */
	/***********************/
	private void Update()
	{
		mFSM.Update();
		// This runs after the state update, so the handler reflects this frame's state.
		mTouchHandler.enabled = isChangeable();
	}
}

[System.Serializable]
public class ViewerManager_Core : BR_FSMState<ViewerManagerState, ViewerManager>
{
	/// <summary>
	/// Narrows GetThis to ViewerManager so that states can call its members.
	/// </summary>
	protected new ViewerManager GetThis()
	{
		return base.GetThis();
	}
}

[System.Serializable]
public class ViewerManagerState_STOP : ViewerManager_Core
{
}
