using UnityEngine;

/// <summary>
/// ロゴシーンのメニュー
/// </summary>
public class Menu_ProjectLogo : BRTransitionMenu {
	
	/// <summary>
	/// 何秒後にシーン遷移するか
	/// </summary>
	const float WAIT_TIME = 2.0f;

	//
	//	var
	//
	// ロゴを見た経過時間
	private float mWaitTimer;
	
	
	//
	// ロゴの初期化
	//
	protected override void Awake()
	{
		base.Awake();
		mWaitTimer = 0;
	}
	
	/// <summary>
	/// ロゴのアップデート
	/// シーン遷移の呼び出し
	/// </summary>
	public override void bootUpdate()
	{
		//　ロゴを見る時間が終わっていたら処理を終了する
		if(mWaitTimer > WAIT_TIME) return;
		//　見た時間を足す
		mWaitTimer += Time.deltaTime;
		if(mWaitTimer > WAIT_TIME)
		{
			Application.LoadLevel(Scene.TITLE.ToString());
		}
	}
}
