/*
 * Handles the title menu. btn_start enters the main scene, while btn_reset first resets the save
 * data and timer singletons and then does the same. Both paths go through changeMainScene, which
 * sets mInputed so later taps are ignored.
 */
using UnityEngine;

/// <summary>
/// Menu_Title メニューの動作
/// </summary>
public class Menu_Title : BRMenu {
	
	private SceneManager		mSceneManager;
	private SoundManager		mSoundManager;
	private bool				mInputed;
	
	//
	//	タッチされたときの動作
	//
	public override void OnButtonActionHandler(BRMenuButton iButton)
	{
		if(mInputed) return;

		// ボタンがタッチされたときの動作
		if(iButton.name == "btn_start"){
			changeMainScene();
			// 開始計測イベント送信
			AnalyticsWrapper.analyticsTrackEvent("BTN START", "TITLE MENU");
		}else if(iButton.name == "btn_reset"){
			SingletonMonoBehaviour<SaveData>.GetInstance().reset();
			SingletonMonoBehaviour<TimerManager>.GetInstance().reset();
			changeMainScene();
			// リセットイベント送信
			AnalyticsWrapper.analyticsTrackEvent("BTN RESET", "TITLE MENU");
		}
	}
	
	
	//
	//	Unity function
	//
	private void Awake () {
		mSceneManager = SingletonMonoBehaviour<SceneManager>.GetInstance();
		mSoundManager = SingletonMonoBehaviour<SoundManager>.GetInstance();
		mInputed = false;
	}

	private void changeMainScene()
	{
		mSceneManager.changeScene(Scene.MAIN);
		mSoundManager.PlaySE(SEList.BUTTON_SELECT);
		// Blocks repeat taps; without it, a double tap on btn_reset would reset the data and
		// request the scene twice.
		mInputed = true;
	}
}
