/*
 * Drives a pop-up window through a four-state machine (CLOSE, OPENING, OPEN, CLOSING) that Update
 * ticks. open sets up the buttons, stores the object to notify, enters OPENING and starts iTween
 * move and scale tweens. When the move tween completes, its callback moveEnd advances OPENING to
 * OPEN or finishes CLOSING. Finishing a close sets CLOSE, sends OnDialogFinish with the stored
 * Reaction to the resume object and hides the window. Awake must run first, because it caches the
 * transform and builds the FSM.
 */
using UnityEngine;
using System.Collections;


public class UIWindow : MonoBehaviour
{
	/// <summary>
	/// Message sent to the resume object when a close finishes, with the Reaction as its argument.
	/// The resume object does not need a receiver for it.
	/// </summary>
	private const string ON_DIALOG_FINISH = "OnDialogFinish";
	
	/// <summary>
	/// These transforms are compared by identity against raycast hits in the OPEN state, and
	/// setupReactionSetting toggles them, so each one must be assigned.
	/// </summary>
	[SerializeField] public Transform Button_Close;
        [SerializeField] public Transform Button_Yes;
        [SerializeField] public Transform Button_No;
        [SerializeField] public Transform Button_OK;

	// FSM
	[System.Serializable]
	private class UIWindowFSM : BR_FSM<UIWindowState, UIWindow>
	{
	}
	private UIWindowFSM mFSM = null;

        private Transform mTransform = null;
        private GameObject mResumeObject = null;
        private Reaction mResponse = Reaction.NONE;
        private ResponseType mResponseType = ResponseType.NONE;
	private GameObject mGameObject = null;

	/********************/
	/* public functions */
	/********************/
	public UIWindowState getState()
	{
		return mFSM.GetID();
	}
	
	public bool isState(UIWindowState iState)
	{
		return mFSM.GetID() == iState;
	}

	public void setReaction(Reaction iResponse)
	{
		mResponse = iResponse;
	}
	public ResponseType getResponseType()
	{
		
		return mResponseType;
	}

	private void changeState(UIWindowState iState)
	{
		mFSM.ChangeState(iState);
	}

/// <summary>
/// Opening is allowed only from CLOSE or OPEN, never while a tween is running.
/// </summary>
public virtual bool isOpenable()
	{	
		if(isState(UIWindowState.CLOSE) || isState(UIWindowState.OPEN))
		{
			return true;
		}
		return false;
	}
	
	public virtual void open(GameObject iResumeObject, ResponseType iReactionType, Vector3 iPosition)
	{
		open(iResumeObject, iReactionType, iPosition, iPosition, 0.0f);
	}
	public virtual void open(GameObject iResumeObject, ResponseType iReactionType, Vector3 iPosition, float iTime)
	{
		open(iResumeObject, iReactionType, iPosition, iPosition, iTime);
	}
	public virtual void open(GameObject iResumeObject, ResponseType iReactionType, Vector3 iFrom, Vector3 iTo, float iTime)
	{
                setupReactionSetting(iReactionType);
		mResumeObject = iResumeObject;

                changeState(UIWindowState.OPENING);
		gameObject.SetActive(true);

		setupOpeningTransition(iFrom, iTo, iTime);
	}
	
	public virtual void close()
	{
		// Closes in place over zero time: both positions are the current one, so the window does
		// not move.
		close(mTransform.position, mTransform.position, 0.0f);
	}
	public virtual void close(Vector3 iMoveFrom, Vector3 iMoveTo, float iTime)
	{
                // Repeated calls while closing or closed are ignored, so OnDialogFinish is sent
                // once per close.
                if (isState(UIWindowState.CLOSE)) { return; }
                if (isState(UIWindowState.CLOSING)) { return; }

		changeState(UIWindowState.CLOSING);

                mTransform.position = iMoveFrom;
                // The move tween's callback completes the close, not the scale tween's. The window
                // shrinks to 0.2 rather than to zero.
                move(iMoveTo, iTime);
		scale(0.2f, iTime);
	}

	private void closeUpdateState()
	{
                changeState(UIWindowState.CLOSE);
                // CLOSE is set before the message is sent, so a receiver that queries the window
                // already sees it closed.
                if (mResumeObject) mResumeObject.SendMessage(ON_DIALOG_FINISH, mResponse, SendMessageOptions.DontRequireReceiver);
		gameObject.SetActive(false);
	}
	
	/***********************/
	/* Standard  functions */
	/***********************/
	protected virtual void Awake()
	{
                mTransform = transform;
                gameObject.SetActive(false);
		mGameObject = gameObject;

		setupFSM();
	}
	
	
	/*********************/
	/* private functions */
	/*********************/
	private void setupFSM()
	{
		mFSM = new UIWindowFSM().Init(this) as UIWindowFSM;
		
		mFSM.AddState(UIWindowState.OPEN, new UIWindow_OPEN());
		mFSM.AddState(UIWindowState.OPENING, new UIWindow_OPENING());
		mFSM.AddState(UIWindowState.CLOSE, new UIWindow_CLOSE());
		mFSM.AddState(UIWindowState.CLOSING, new UIWindow_CLOSING());

		mFSM.ChangeState(UIWindowState.CLOSE);
	}
	
	private void setupOpeningTransition(Vector3 iFrom, Vector3 iTo, float iTime)
	{
		mTransform.position = iFrom;
		move(iTo, iTime);
		
		// Tweens of 0.05 seconds or longer grow the window from 0.3 scale, and shorter ones start
		// at full size. For example, an open with time 0.0 shows the window at scale 1 at once.
		if(iTime >= 0.05f)
		{
			mTransform.localScale = Vector3.one * 0.3f;
		}
		else
		{
			mTransform.localScale = Vector3.one;
		}
		scale(1.0f, iTime);
	}
	
        private void setupReactionSetting(ResponseType iReactionType)
	{
                // Each type shows only its own buttons. For example, YES_OR_NO shows Yes and No
                // and hides Close and OK, while NONE hides all four.
                switch (iReactionType)
		{
                        case ResponseType.NONE:
				Button_Close.gameObject.SetActive(false);
				Button_No.gameObject.SetActive(false);
				Button_Yes.gameObject.SetActive(false);
				Button_OK.gameObject.SetActive(false);
				break;

                        case ResponseType.CLOSE:
				Button_Close.gameObject.SetActive(true);
				Button_No.gameObject.SetActive(false);
				Button_Yes.gameObject.SetActive(false);
				Button_OK.gameObject.SetActive(false);
				break;

                        case ResponseType.YES_OR_NO:
				Button_Close.gameObject.SetActive(false);
				Button_No.gameObject.SetActive(true);
				Button_Yes.gameObject.SetActive(true);
				Button_OK.gameObject.SetActive(false);
				break;

                        case ResponseType.OK:
				Button_Close.gameObject.SetActive(false);
				Button_No.gameObject.SetActive(false);
				Button_Yes.gameObject.SetActive(false);
				Button_OK.gameObject.SetActive(true);
				break;
		}
                mResponseType = iReactionType;
	}

	private void Update()
	{
		mFSM.Update();
	}

        private void move(Vector3 iTo, float iTime)
        {
                // Stopping the window's running tweens first means a close started during opening
                // replaces the opening animation.
                iTween.Stop(mGameObject);

		iTween.EaseType easetype = iTween.EaseType.linear;

		Hashtable hash = new Hashtable();
                hash.Add("x", iTo.x);
                hash.Add("y", iTo.y);
                hash.Add("z", iTo.z);
                hash.Add("time", iTime);
		hash.Add("easetype", easetype);
		// iTween calls moveEnd on this GameObject when the move finishes. That callback is what
		// drives OPENING to OPEN and CLOSING to CLOSE.
		hash.Add("oncomplete","moveEnd");
		
		iTween.MoveTo(mGameObject, hash);
	}

        private void moveEnd()
        {
                if (isState(UIWindowState.OPENING))
                {
			changeState(UIWindowState.OPEN);
                }
                else if(isState(UIWindowState.CLOSING))
                {
			closeUpdateState();
		}
	}

	private void scale(float iTo, float iTime)
	{
		iTween.EaseType easetype = iTween.EaseType.linear;

		Hashtable hash = new Hashtable();
                hash.Add("x", iTo);
                hash.Add("y", iTo);
                hash.Add("z", iTo);
                hash.Add("time", iTime);
		hash.Add("easetype", easetype);
		hash.Add("oncomplete","scaleEnd");
		
		iTween.ScaleTo(gameObject, hash);
	}

	private void scaleEnd()
	{
	}
}
