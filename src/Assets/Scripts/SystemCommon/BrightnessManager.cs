using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// BrightnessManager.cs
/// 明るさ管理クラス
/// </summary>
public class BrightnessManager : SingletonMonoBehaviour<BrightnessManager>, ISaveLoad
{
	private const string SAVE_KEY = "BRIGHTNESS_MANAGER";

	private const string KEY_IS_LIGHT = "isLight";

	private BrightnessState mState;				// 状態
	private bool mIsCurtain;			// カーテンギミックが動作しているかどうか
	private bool mIsLight;										// 明かりがついているのかどうか

	private class BrightnessList : List<ViewBrightness> {}
	private BrightnessList mBrightnessList;

	#region セーブ・ロード
	void ISaveLoad.save(SaveData iSaveData)
	{
		iSaveData.set(SAVE_KEY, KEY_IS_LIGHT, isLight());
	}

	void ISaveLoad.load(SaveData iSaveData)
	{
		setLight(
			iSaveData.get(SAVE_KEY, KEY_IS_LIGHT, true)
		);
	}
	#endregion

	/// <summary>
	/// Iscurtain
	/// カーテンギミックが作動しているかを取得
	/// 【引数】
	/// 　　void
	/// 【戻り値】
	/// 　　カーテン可動フラグ
	/// </summary>
	public bool isCurtain()
	{
		return mIsCurtain;
	}

	/// <summary>
	/// IsLight
	/// 明かりがついているのかどうかを取得
	/// 【引数】
	/// 　　void
	/// 【戻り値】
	/// 　　明かり展開フラグ
	/// </summary>
	public bool isLight()
	{
		return mIsLight;
	}

	/// <summary>
	/// ライト展開の有無を設定
	/// 【引数】
	/// 　　iIs:明かりの展開の有無
	/// 【戻り値】
	/// 　　なし
	/// </summary>
	public void setLight(bool iIs)
	{
		mIsLight = iIs;
	}

	public void setState(BrightnessState iState)
	{
		mState = iState;
	}

	public BrightnessState getState()
	{
		return mState;
	}

	/// <summary>
	/// 監視リストに登録
	/// 【引数】
	/// 　　投稿者
	/// 【戻り値】
	/// 　　なし
	/// </summary>
	public void addRegister(ViewBrightness iViewBrightness)
	{
		if(mBrightnessList.Contains(iViewBrightness))
		{
			Debug.Log("Add Resigiter Key[" + iViewBrightness.name + "] is already exists.");
			return;
		}

		mBrightnessList.Add(iViewBrightness);
	}

	/// <summary>
	/// 監視リストから登録削除
	/// 【引数】
	/// 　　投稿者
	/// 【戻り値】
	/// 　　なし
	/// </summary>
	public void removeRegister(ViewBrightness iViewBrightness)
	{
		if(!mBrightnessList.Contains(iViewBrightness))
		{
			Debug.Log("Add Resigiter Key[" + iViewBrightness.name + "] is not found.");
			return;
		}

		mBrightnessList.Remove(iViewBrightness);
	}

	/// <summary>
	/// UpdateStatus
	/// 現在の明るさの状態を確認し、適切な状態を設定
	/// 【引数】
	/// 　　void
	/// 【戻り値】
	/// 　　なし
	/// </summary>
	public void updateState()
	{
		// 現在の状態を取得
		Item curtainItem		= Items.GetInstance().GetItem("Curtain");

		// UI表現についても察知
		mIsCurtain = curtainItem.isUsed();
		
		// 状態によって適切な色を決定、描画指定
		if(!isLight() && !isCurtain())
		{
			setState(BrightnessState.LIGHT_OFF_CURTAIN_OFF);
		}
		// 明かりが無く、カーテンあり
		else if(!isLight() && isCurtain())
		{
			setState(BrightnessState.LIGHT_OFF_CURTAIN_ON);
		}
		// 明かりあり、カーテンなし
		else if(isLight() && !isCurtain())
		{
			setState(BrightnessState.LIGHT_ON_CURTAIN_OFF);
		}
		// 明かり、カーテンどちらもあり
		else if(isLight() && isCurtain())
		{
			setState(BrightnessState.LIGHT_ON_CURTAIN_ON);
		}

		updateLists();
	}

	/// <summary>
	/// リスト更新
	/// 
	/// 【引数】
	/// 　　なし
	/// 【戻り値】
	/// 　　なし
	/// </summary>
	private void updateLists()
	{
		foreach(ViewBrightness child in mBrightnessList)
		{
			child.updateStatus();
		}
	}

	// 初期化
	protected override void Initialize()
	{
		// 保存データ取得
		SaveData saveTable = SaveData.GetInstance();
		saveTable.addRegister(SAVE_KEY, this);
		saveTable.load(SAVE_KEY);

		// 今はカーテンが閉まっている
		mIsCurtain = false;

		// 監視リストの作成
		mBrightnessList = new BrightnessList();

		updateState();
	}

	void OnDestroy()
	{
		SaveData saveTable = SaveData.GetInstance();
		if(!saveTable) return;
		
		saveTable.removeRegister(SAVE_KEY);
	}
}
