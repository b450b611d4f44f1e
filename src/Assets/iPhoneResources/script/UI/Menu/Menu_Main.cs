/*
 * Routes taps on the main menu: the button named Btn_Home requests the title scene and plays a
 * select sound, then sets mInputed so every later tap is ignored.
 */
using UnityEngine;

/// <summary>
/// Menu_Main メニューの動作
/// </summary>
public class Menu_Main : BRMenu {

	private bool				mInputed;

	//
	// タップ処理
	//
	public override void OnButtonActionHandler(BRMenuButton iButton)
	{
		if(mInputed) return;
		if(iButton.name == "Btn_Home"){
			SingletonMonoBehaviour<SceneManager>.GetInstance().changeScene(Scene.TITLE);
			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SEList.BUTTON_SELECT);
			mInputed = true; // scene移動だと2回タップして2回戻っちゃうので
		}
	}
	
	//
	//	Unity function
	//
	private void Awake () {
		mInputed = false;
	}
}
