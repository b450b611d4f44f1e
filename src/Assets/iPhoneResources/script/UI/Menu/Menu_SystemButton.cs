/*
 * Runs an expandable button menu. Tapping openButton slides every entry in menuButtons out to the
 * right of it while fading them in, or back onto its X while fading them out. mAnimationing blocks
 * taps until the first iTween completion callback arrives. That callback also flips mIsOpen, so
 * the open or closed state changes only once an animation finishes.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// HOMEボタンクラス
/// </summary>
public class Menu_SystemButton : BRMenu {
	public BRMenuButton			openButton;		// openボタンへの参照
	public BRMenuButton[]		menuButtons;	// 開いたときに出現するボタンの参照配列
	private bool				mIsOpen;		// 開いているかどうか
	private bool				mAnimationing;	// アニメーション中かどうか
	
	const float BUTTON_SPACE	= 100;			// ボタンボタンの感覚
	const float BUTTON_OFFSET	= 150;			// ボタンと最初のボタンの感覚
	const float OPEN_ANIME_TIME = 0.25f;		// 開くアニメーション
	
	
	public override void OnButtonActionHandler(BRMenuButton iButton)
	{
		if(mAnimationing) return;
		if(iButton.name == openButton.name){
			mAnimationing = true;
			if(mIsOpen){
				close();
			}else{
				open ();
			}
		}
	}

	//
	// メニューを開いたときの動作
	//
	private void open()
	{
		float baseX = openButton.transform.position.x;// 最初のボタンのX
		// ボタンが複数あった時にそれぞれに位置を設定してアニメーションを開始
		for(int i=0; i < menuButtons.Length; i++){
			// Entries are spaced out from openButton's X: with baseX 0, entry 0 goes to 150, entry
			// 1 to 250 and entry 2 to 350.
			float posX = baseX + BUTTON_OFFSET + BUTTON_SPACE * i;
			Hashtable table = new Hashtable();
			table.Add ("x", posX);
			table.Add ("time", OPEN_ANIME_TIME);
			table.Add ("oncomplete", "onFinishOpenCloseAnimation");
			table.Add ("oncompletetarget", gameObject);
			table.Add("easetype", iTween.EaseType.linear);
			iTween.MoveTo(menuButtons[i].gameObject, table);
			// フェード
			iTween.FadeTo(menuButtons[i].gameObject, 1.0f, OPEN_ANIME_TIME);
		}
	}
	//
	// メニューを閉じたときの動作
	//
	private void close()
	{
		float baseX = openButton.transform.position.x; // 開くボタンのX
		// ボタンが複数あった時にそれぞれに位置を設定してアニメーションを開始
		for(int i=0; i < menuButtons.Length; i++){
			Hashtable table = new Hashtable();
			table.Add ("x", baseX);
			table.Add ("time", OPEN_ANIME_TIME);
			table.Add ("oncomplete", "onFinishOpenCloseAnimation");
			table.Add ("oncompletetarget", gameObject);
			table.Add("easetype", iTween.EaseType.linear);
			iTween.MoveTo(menuButtons[i].gameObject, table);
			// フェード
			iTween.FadeTo(menuButtons[i].gameObject, 0.0f, OPEN_ANIME_TIME);
		}
	}

	//
	// アニメーション終了
	//
	private void onFinishOpenCloseAnimation()
	{
		if(!mAnimationing) return;	// once for all the buttons
		mAnimationing = false;
		mIsOpen = !mIsOpen;// フラグが逆転
	}
	
	
	//
	// Unity function
	//
	private void Awake () {
		mIsOpen = false;
		mAnimationing = false;
		// セレクションの登録
		int index = 0;
		foreach(BRMenuButton button in menuButtons){
			index++;
			// Each entry is moved to its local origin with z set to 1, 2, 3 and so on in order,
			// because index is incremented before use; x and y become zero.
			button.transform.localPosition = Vector3.forward*index;
			// iTweenでアルファを0にセット
			iTween.FadeTo(button.gameObject, 0.0f, 0);
		}
	}
}
