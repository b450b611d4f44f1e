/*
 * Defines the per-state objects of the window's state machine. Only OPEN does work: it turns a
 * touch that begins and ends on the same collider into a button press. The Core base narrows
 * GetThis to UIWindow so that states can call the window's public members. The other states have
 * no behaviour of their own, because the window's tween callbacks move it between them.
 */
using UnityEngine;

/*
 * UIWindowState
 * call order is OPENING -> OPEN -> CLOSING -> CLOSE
 * */
[System.Serializable]
public class UIWindow_Core : BR_FSMState<UIWindowState, UIWindow> 
{
	protected new UIWindow GetThis()
	{
		return base.GetThis();
	}
}

//--------------------------
// OPENING
//--------------------------
[System.Serializable]
public class UIWindow_OPENING : UIWindow_Core
{
}

//--------------------------
// OPEN
//--------------------------
[System.Serializable]
public class UIWindow_OPEN : UIWindow_Core
{
	public override void Enter()
	{
                // Clearing the start point stops a release from being matched against a press made
                // before the window opened.
                mTouchStart = null;
		mInputManager = SingletonMonoBehaviour<BRInputManager>.GetInstance();
	}

	public override void Update()
	{
		BRInputManager.Touch iTouch;
		
		Transform colliderTransform = null;
		bool isSameTouchUp = false;

                if (mInputManager.getTouch(out iTouch))
                {
                        RaycastHit hit = new RaycastHit();

			// Casts a ray from the main camera through the touch point. The first collider hit, if
			// there is one, is the candidate button.
			Ray ray = Camera.main.ScreenPointToRay(iTouch.Position);
			if(Physics.Raycast(ray, out hit))
			{
				colliderTransform = hit.transform;
			}
		}

                if (iTouch.Phase == TouchPhase.Began)
		{
			mTouchStart = colliderTransform;
		}
                else if (iTouch.Phase == TouchPhase.Ended)
		{
			// A press counts only when the release hits the same transform as the start. For
			// example, sliding off a button before releasing cancels the press.
			if(colliderTransform == mTouchStart)
			{
				isSameTouchUp = true;
			}
			mTouchStart = null;
		}

		if(!isSameTouchUp)
		{
			return;
		}

		if (buttonAction(colliderTransform) == true) return;
		if (GetThis().getResponseType() == ResponseType.NONE) return;
	}
	
	private bool buttonAction(Transform iButton)
	{
		// Each button records its Reaction before calling close, so OnDialogFinish carries that
		// Reaction.
		if(iButton == GetThis().Button_Close)
		{
                        GetThis().setReaction(Reaction.CLOSE);
			GetThis().close();
			return true;
		}
		if(iButton == GetThis().Button_No)
		{
                        GetThis().setReaction(Reaction.NO);
			GetThis().close();
			return true;
		}
		if(iButton == GetThis().Button_Yes)
		{
                        GetThis().setReaction(Reaction.YES);
			GetThis().close();
			return true;
		}
		if(iButton == GetThis().Button_OK)
		{
                        GetThis().setReaction(Reaction.OK);
			GetThis().close();
                        return false;
		}
		return false;
	}

	/*****************/
	/* private value */
	/*****************/
        private BRInputManager mInputManager = null;
        private Transform mTouchStart = null;
}

//--------------------------
// CLOSE
//--------------------------
[System.Serializable]
public class UIWindow_CLOSE : UIWindow_Core
{
	public override void Enter()
	{
	}
}

//--------------------------
// CLOSING
//--------------------------
[System.Serializable]
public class UIWindow_CLOSING : UIWindow_Core
{
}
