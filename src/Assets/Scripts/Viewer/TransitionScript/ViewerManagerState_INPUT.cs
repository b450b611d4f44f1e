/*
 * Detects flick gestures while the viewer manager waits for input, and turns them into viewer
 * moves or closes a UI window. Update follows one touch from Began to Ended, and flickAction then
 * classifies the stroke by its start and end positions. A stroke counts only if its Moved or
 * Stationary frames take under 0.4 seconds in total and it travels more than 200 units along one
 * axis.
 */
using UnityEngine;
using System;

[Serializable]
public class ViewerManagerState_INPUT : ViewerManager_Core
{
    /// <summary>
    /// The comparison is strict, so a travel of exactly 200 is not a flick.
    /// </summary>
    private const float FLICK_DISTANCE = 200.0f;
    private const float FLICK_CHECK_TIME = 0.4f;

    private BRInputManager	mInputManager;
    private Vector2			mSamplingPos;
    private float			mFlickTimer;
    private bool			mSamplingStart = false;

    // Use this for initialization
	public override void Enter()
    {
		if( !mInputManager ){
        	mInputManager = SingletonMonoBehaviour<BRInputManager>.GetInstance();
    	}
    	
        // The guide is shown only when the current view permits a downward flick back; with no
        // current view it keeps its last state.
        if( GetThis().getFrontViewer().getCurrentView() ){
        	GetThis().guide_SwipeDown.SetActive( GetThis().getFrontViewer().getCurrentView().getView().isFlickPrev() );
        }
    }
    
    // Update is called once per frame
    public override void Update()
    {
		BRInputManager.Touch touch;
		if( mInputManager.getTouch( out touch ) ){
			if( touch.Phase == TouchPhase.Began ){
				beginSampling( touch.Position );
			} else if( touch.Phase == TouchPhase.Stationary || touch.Phase == TouchPhase.Moved ){
				// Only Moved and Stationary frames drain the timer, so time spent in the Began
				// frame is not counted.
				mFlickTimer -= Time.deltaTime;
			} else if( touch.Phase == TouchPhase.Ended ){
				flickAction( touch.Position );
				mSamplingStart = false;
			}
		}
    }
    
    public override void Exit()
    {}

    // サンプリング開始
    private void beginSampling( Vector2 iSamplintStartPosition ){
    	mSamplingPos = iSamplintStartPosition;
    	mFlickTimer = FLICK_CHECK_TIME;
    	mSamplingStart = true;
    }
    
    /// <summary>
    /// / フリック動作の検出
    /// </summary>
    /// <param name="iSamplingEndPosition">サンプリング終了位置</param>
    private void flickAction( Vector2 iSamplingEndPosition )
    {
		// Rejects strokes that never began in this state or were held too long; for example, 0.5
		// seconds of movement leaves the timer at -0.1.
		if( !mSamplingStart || mFlickTimer <= 0.0f ){
			return;
		}
    	
        // While a UI window is open, only a downward flick does anything, and it closes that
        // window.
        if( GetThis().isOpenUIWindow() == true )
        {
			if( isFlickDown( iSamplingEndPosition ) ){
                SingletonMonoBehaviour<UIWindowManager>.GetInstance().close();
			}
        }
        else
        {
            if (GetThis().isChangeable() == false)
            {
                return;
            }

			// Directions are tested in the order down, left, right, and the first match wins, so a
			// stroke from (0,0) to (-300,-300) counts as down.
			if( isFlickDown( iSamplingEndPosition ) ){
                GetThis().getFrontViewer().flick_down();
                return;
			}
			
			if( isFlickLeft( iSamplingEndPosition ) ){
                GetThis().getFrontViewer().flick_left();
                return;
			}
			
            if( isFlickRight( iSamplingEndPosition ) ){
                GetThis().getFrontViewer().flick_right();
                return;
            }
        }
    }

    // 下にフリック動作があったか
    private bool isFlickDown( Vector2 iSamplingEndPosition ){
        float deltaY = iSamplingEndPosition.y - mSamplingPos.y;

        if( deltaY < -FLICK_DISTANCE ){
            return true;
        }
        return false;
    }
    
    // 左にフリック動作があったか
    private bool isFlickLeft( Vector2 iSamplingEndPosition ){
        float deltaX = iSamplingEndPosition.x - mSamplingPos.x;	

        if( deltaX < -FLICK_DISTANCE ){
            return true;
        }
        return false;
    }
    
    // 右にフリック動作があったか
    private bool isFlickRight( Vector2 iSamplingEndPosition ){
        float deltaX = iSamplingEndPosition.x - mSamplingPos.x;

        if( deltaX > FLICK_DISTANCE ){
            return true;
        }
        return false;
    }
}
