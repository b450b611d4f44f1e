/*
 * Changes scenes behind a white fade. changeScene saves, starts the fade and records the target.
 * Update loads that scene by its enum name once the transition is back to IDLE.
 */
using UnityEngine;

public class SceneManager : SingletonMonoBehaviour<SceneManager>
{
	private TransitionManager mTransitionManager;
	private bool mIsSettedNextScene;
	private Scene mNextScene;
	private SaveData mSaveData;
	
	public void changeScene(Scene iScene)
	{
		mSaveData.save();
		mTransitionManager.whiteFadeIN();
		// A second call before the load replaces the target, so the last requested scene wins.
		mNextScene = iScene;
		mIsSettedNextScene = true;
	}
	
	protected override void Initialize ()
	{ 
		mTransitionManager = SingletonMonoBehaviour<TransitionManager>.GetInstance();
		mIsSettedNextScene = false;
		mSaveData = SingletonMonoBehaviour<SaveData>.GetInstance();
	}
	
	private void Update()
	{
		if (!mIsSettedNextScene) return;
		
		if (mTransitionManager.isState(TransitionState.IDLE)) {
			Application.LoadLevel(mNextScene.ToString());
			mIsSettedNextScene = false;
		}
	}
}
