/*
 * Shows one view controller at a time under viewRoot and swaps it, either at once or with an
 * iTween alpha fade, under a five-state machine built in Awake. changeView puts the ViewerManager
 * into TRANSITION and calls viewTransition, which instantiates the next controller, enters OPENING
 * or TRANSITION, and either finishes at once or starts a fade. The fade's completion callback,
 * transitionEnd, promotes the pending controller, destroys the old one and returns the
 * ViewerManager to INPUT. close fades the current view out and ends in CLOSE, whose Enter destroys
 * it.
 */
using UnityEngine;
using System.Collections;


public class Viewer : MonoBehaviour
{
	// FSM のクラス
        [System.Serializable]
	private class ViewerFSM : BR_FSM<ViewerState, Viewer>
	{
	}

	/// <summary>
	/// Parent of every instantiated view controller; createViewController sets it and zeroes the
	/// local position.
	/// </summary>
	public Transform viewRoot;
	protected Views mViews = null;
	/// <summary>
	/// Controller on screen; null before the first view opens and after CLOSE resets it.
	/// </summary>
	protected ViewController mCurrentView = null;

	private ViewerFSM mFSM = null;
	/// <summary>
	/// Incoming controller; set by viewTransition, read by the fade callbacks, cleared at the end
	/// of transitionEnd.
	/// </summary>
	private ViewController mChangeViewController = null;
		
	/********************/
	/* public functions */
	/********************/
	public ViewerState getState()
	{
		return mFSM.GetID();
	}
	public bool isState(ViewerState iState)
	{
		return mFSM.GetID() == iState;
	}

	// 現在表示しているビューコントローラーを返す
	public ViewController getCurrentView()
	{
		return mCurrentView;
	}
	
	
	// 子どもが切り替わっている最中はtrue
	public bool isChanging()
	{
		// These states last from viewTransition or close until transitionEnd, or the early CLOSE
		// in fade, changes the state again.
		if(isState(ViewerState.OPENING) ||
		   isState(ViewerState.CLOSING) || 
		   isState(ViewerState.TRANSITION)){ return true; }
		return false;
	}
	// 子どもの切替が可能なときはtrue
	public bool isChangeable()
	{
                if (isChanging()) { return false; }
                
		return true;
	}

	// フリック左
	public virtual void flick_left()
	{
	}

	// フリック右
	public virtual void flick_right()
	{
	}

        public virtual void flick_down()
        {
        }

	// トランジションが終わったときに呼ばれるイベント
	public virtual void onTransitionEnd(ViewController iTransitionController)
	{
	}
	
	// このビューアを閉じる
	public virtual void close()
	{
                // Ignored while a swap is running, so a close cannot start over a fade that is
                // still driving the pending controller.
                if(! isChangeable()){ return; }

		mFSM.ChangeState(ViewerState.CLOSING);
		fadeOut();
	}
	
	// 表示Viewを切り替える
	public virtual void changeView(int iChangeViewID)
	{
		// The overloads resolve ids through the Views singleton; a lookup that yields null is
		// dropped by the check in the full overload.
		changeView(mViews.GetView(iChangeViewID), TransitionType.NONE);
	}
	public virtual void changeView(string iChangeViewStringID)
	{
		changeView(mViews.GetView(iChangeViewStringID), TransitionType.NONE);
	}
	public virtual void changeView(View iChangeView)
	{
		changeView(iChangeView, TransitionType.NONE);
	}
	public virtual void changeView(int iChangeViewID, TransitionType iTransitionType)
	{
		changeView(mViews.GetView(iChangeViewID), iTransitionType);
	}
	public virtual void changeView(string iChangeViewStringID, TransitionType iTransitionType)
	{
		changeView(mViews.GetView(iChangeViewStringID), iTransitionType);
	}
	public virtual void changeView(View iChangeView, TransitionType iTransitionType)
	{
                if(iChangeView == null){ return; }

		// The manager stays in TRANSITION until transitionEnd sets it back to INPUT.
		SingletonMonoBehaviour<ViewerManager>.GetInstance().changeState(ViewerManagerState.TRANSITION);
		viewTransition(iChangeView, iTransitionType);
	}
	
	public void viewTransition(View iChangeView)
	{
		viewTransition(iChangeView, TransitionType.NONE);
	}
	public void viewTransition(View iChangeView, TransitionType iTransitionType)
	{
                if(! isChangeable()){ return; }

		// Created before the state change so fadeIn and fade can already set its alpha.
		mChangeViewController = createViewController(iChangeView);

                if (mCurrentView == null)
		{
                        mFSM.ChangeState(ViewerState.OPENING);
		}
		else
		{
                        mFSM.ChangeState(ViewerState.TRANSITION);
		}
		
		// NONE finishes synchronously; FADE_IN fades the new controller from alpha 0 to 1 over 0.2
		// s; FADE_OUT fades it from 1 to 0.
		switch (iTransitionType)
		{
                        case TransitionType.NONE:
                                transitionEnd();
				break;
			
                        case TransitionType.FADE_IN:
                                fadeIn();
				break;

                        case TransitionType.FADE_OUT:
                                fadeOut();
				break;
		}
	}
		
	// reset all parameters of this object
        public void resetParameters()
	{
		// CLOSE is entered from Awake before any view exists, so on that first entry this path
		// logs instead of destroying.
		if(mCurrentView == null)
		{
                        Debug.Log("Current View is NULL");
			return;
		}
		
		Destroy(mCurrentView.gameObject);
		mCurrentView = null;
	}

	/***********************/
	/* Standard  functions */
	/***********************/
	protected virtual void Awake()
	{
                // All states are registered before the first ChangeState; Views is fetched here so
                // the changeView overloads can resolve ids.
                mFSM = new ViewerFSM().Init(this) as ViewerFSM;

                mFSM.AddState(ViewerState.OPEN, new Viewer_OPEN());
                mFSM.AddState(ViewerState.CLOSE, new Viewer_CLOSE());
                mFSM.AddState(ViewerState.TRANSITION, new Viewer_TRANSITION());
                mFSM.AddState(ViewerState.OPENING, new Viewer_OPENING());
                mFSM.AddState(ViewerState.CLOSING, new Viewer_CLOSING());

                mViews = SingletonMonoBehaviour<Views>.GetInstance();
                mFSM.ChangeState(ViewerState.CLOSE);
	}
	
	/*********************/
	/* private functions */
	/*********************/
	private void fadeIn()
	{
		// change child object depth.
                mChangeViewController.transform.Translate(0.0f, 0.0f, -100.0f);
                // transitionEnd later zeroes localPosition, undoing this offset.
                fade(0.0f, 1.0f, 0.2f);
	}
	private void fadeOut()
	{
                // During a close no pending controller is set, so only the current view is faded.
                if(mChangeViewController != null)
		{	// change child object depth.
                        mChangeViewController.transform.Translate(0.0f, 0.0f, -100.0f);
		}
		
                fade(1.0f, 0.0f, 0.2f);
	}

	private void fade(float iFrom, float iTo, float iTime)
	{
                // Closing with nothing shown goes straight to CLOSE without a tween, so
                // transitionEnd and onTransitionEnd are not reached.
                if (isState(ViewerState.CLOSING) && mChangeViewController == null && mCurrentView == null)
		{
                        mFSM.ChangeState(ViewerState.CLOSE);
                        return;
		}
                else if (isState(ViewerState.CLOSING))
		{
                        // While closing, the current view fades; otherwise the pending controller
                        // does. setViewControllerAlpha makes the same choice on every tween
                        // update.
                        mCurrentView.resetSpriteList();
			mCurrentView.changeAlpha(iFrom);
		}
		else
		{
			mChangeViewController.resetSpriteList();
			mChangeViewController.changeAlpha(iFrom);
		}
		
		// iTween calls setViewControllerAlpha with each interpolated value and then transitionEnd
		// on this game object, so those method names must match these strings.
		Hashtable hash = new Hashtable();
		hash.Add("from", iFrom);
		hash.Add("to", iTo);
		hash.Add("time", iTime);
		hash.Add("onupdate","setViewControllerAlpha");
		hash.Add("oncomplete","transitionEnd");
		hash.Add("oncompletetarget", gameObject);
		iTween.ValueTo(gameObject, hash);
	}
	
	private void setViewControllerAlpha(float iAlpha)
	{
                if (isState(ViewerState.CLOSING))
		{
			mCurrentView.changeAlpha(iAlpha);
		}
		else
		{
			mChangeViewController.changeAlpha(iAlpha);
		}
	}
	
	private ViewController createViewController(View iView)
	{
                // The parent is set before localPosition, so the zero position is relative to
                // viewRoot.
                ViewController viewController = Instantiate(iView.GetResource<ViewController>()) as ViewController;
		viewController.transform.parent = viewRoot;
                viewController.transform.localPosition = Vector3.zero;
                viewController.setView(iView);

		return viewController;
	}
	
	private void transitionEnd()
	{
                // Destroying the current view is left to Viewer_CLOSE.Enter through
                // resetParameters.
                if (isState(ViewerState.CLOSING))
		{
                        mFSM.ChangeState(ViewerState.CLOSE);
		}
		else
		{
			// change state
                        mFSM.ChangeState(ViewerState.OPEN);

                        // Records the outgoing id on the new controller before destroying the old
                        // one; leaving view 3 gives the new controller a previous id of 3.
                        if (mCurrentView != null)
			{
				mChangeViewController.setPrevViewID(mCurrentView.getID());
				Destroy(mCurrentView.gameObject);
			}
			
			mCurrentView = mChangeViewController;
			mChangeViewController.transform.localPosition = Vector3.zero;
		}
		
		// The subclass hook runs before the pending field is cleared; during a close it receives
		// whatever close left there.
		onTransitionEnd(mChangeViewController);
		mChangeViewController = null;
		
		SingletonMonoBehaviour<ViewerManager>.GetInstance().changeState(ViewerManagerState.INPUT);
	}
}

[System.Serializable]
public class Viewer_Core : BR_FSMState<ViewerState, Viewer>
{
	/// <summary>
	/// Narrows the base accessor to Viewer so the state classes can call its members.
	/// </summary>
	protected new Viewer GetThis()
	{
		return base.GetThis();
	}
}

[System.Serializable]
public class Viewer_OPEN : Viewer_Core
{
}

[System.Serializable]
public class Viewer_CLOSE : Viewer_Core
{
	/// <summary>
	/// Every entry into CLOSE, including the initial one from Awake, destroys any current view.
	/// </summary>
	public override void Enter()
	{
		GetThis().resetParameters();
	}
}

[System.Serializable]
public class Viewer_TRANSITION : Viewer_Core
{
}

[System.Serializable]
public class Viewer_OPENING : Viewer_Core
{
}

[System.Serializable]
public class Viewer_CLOSING : Viewer_Core
{
}
