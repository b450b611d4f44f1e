using UnityEngine;
using System;

/// <summary>
/// Gimmick.cs
/// ギミック記憶用クラス
/// </summary>
[Serializable]
public class Gimmick : IIdentifiable<int>
{
	public int ID;
	public string Name;
	public string ViewName;
	public string Comment;
	
	private bool mFinish;									// 終了フラグ
	#region IIdentifiableClass<int>
	public int getID()
	{
		return ID;
	}
	#endregion
	#region Accessor
	/// <summary>
	/// GetName
	/// 名前取得
	/// 【引数】
	/// 　　なし
	/// 【戻り値】
	/// 　　名前
	/// </summary>
	public string getName()
	{
		return Name;
	}
	
	/// <summary>
	/// GetComment
	/// コメント取得
	/// 【引数】
	/// 　　なし
	/// 【戻り値】
	/// 　　コメント
	/// </summary>
	public string getComment()
	{
		return Comment;
	}
	
	/// <summary>
	/// IsFinish
	/// ギミックを解除しているのかどうか
	/// 【引数】
	/// 　　なし
	/// 【戻り値】
	/// 　　終了フラグ
	/// </summary>
	public bool isFinish()
	{
		return mFinish;
	}
	
	/// <summary>
	/// SetFinish
	/// ギミックの解除状態を設定
	/// 【引数】
	/// 　　iIs 解除状態
	/// 【戻り値】
	/// 　　なし
	/// </summary>
	public void setFinish(bool iIs)
	{
		mFinish = iIs;
		GimmickManager.GetInstance().updateActiveGimmickControllers(this);
	}
	#endregion
}
