/*
 * Describes one item: its fixed data plus two saved values, the unlock flag and the use count.
 * use() is the only method that raises the count, and it does so only for an unlocked item below
 * MaxUseCount. load and save move both values through SaveData in a section named from the ID. The
 * resource getters pass StringID to the static loaders in Items.
 */
using UnityEngine;
using System;
// アイテム
// 各ステージで使えるアイテム

[Serializable]
public class Item : IIdentifiable<int>
{
	// セーブキー
	private const string SAVE_KEY = "ITEM";

	// 各種パラメータのキー: 書式
	private const string PREFIX_FORMAT = "{0:000}"; // 例 : KEY_INIT
	// 各種パラメータのキー
	private const string KEY_UNLOCK = "unlock";
	private const string KEY_USE_COUNT = "useCount";

	// ID
	// Entityでのみ使われる
	public int ID;
	// 文字列ID
	// 各ステージ画面でのアイテムの識別を行うために使われている
	// 後はシーン内での識別にも使われている（主にアイテムメニューからアイテムを使うため）
	public string StringID;
	// 名前
	public string Name;
	// フレーバーテキスト
	public string Comment;
	// スロットID(0,1)
	public int SlotID;
	// 使用回数
	public int MaxUseCount;

	// UnLock状態
	[SerializeField]
	private bool mIsUnLock = false;
	// 使用回数
	[SerializeField]
	private int  mUseCount = 0;

	// Getter

	public int getID() 
	{
		return this.ID;
	}

	public string getStringID()
	{
		return StringID;
	}

	public string getName()
	{
		return Name;
	}

	public int getSlotID() {
		return SlotID;
	}

	public string getComment()
	{
		return Comment;
	}

	// Setter / 状態変更

	// UnLock状態設定
	public void setUnLock( bool iIs )
	{
		mIsUnLock = iIs;
	}

	// Checker / 状態確認

	// UnLock状態確認
	public bool isUnLock()
	{
		return mIsUnLock;
	}

	// 使用回数一杯か
	public bool isUseFinish()
	{
		// With MaxUseCount 0, the item counts as used up from the start.
		if(mUseCount >= MaxUseCount)
		{
			return true;
		}

		return false;
	}

	// 一度でも使われているか	
	public bool isUsed()
	{
		if(mUseCount > 0)
		{
			return true;
		}
		
		return false;
	}
	
	// アイテムを使って使用回数をインクリメント
	public bool use()
	{
		// Example with MaxUseCount 2: the first two calls raise the count from 0 to 2 and return
		// true; a third call returns false and leaves the count unchanged.
		if(!isUnLock())
		{
			// まだアンロックされていない
			return false;
		}

		if(isUseFinish())
		{
			// これ以上使用できない
			return false;
		}

		mUseCount++;
		return true;
	}

	// リソース 各アイテム毎に違うリソースが必要な場合は、規定名でのリソースに差し替えてあげてください

	public T_TYPE GetResource<T_TYPE>() where T_TYPE : UnityEngine.Object
	{
		return Items.GetResource<T_TYPE> (StringID);
	}

	public T_TYPE GetIconResource<T_TYPE>() where T_TYPE : UnityEngine.Object
	{
		return Items.GetIconResource<T_TYPE> (StringID);
	}

	// UI
	public T_TYPE GetWindowUIResource<T_TYPE>() where T_TYPE : UnityEngine.Object
	{
		return Items.GetWindowUIResource<T_TYPE> (StringID);
	}

	//-----ISaveLoad 実装

	//セーブ、ロードでアイテムの状態を保存、復帰
	public void load( SaveData iSaveData )
	{
		// ID 5 gives the section ITEM_005. Missing keys load as locked with a count of 0,
		// replacing whatever state was held in memory.
		string secName = string.Format(SAVE_KEY + "_" + PREFIX_FORMAT, getID() );

		mIsUnLock  = iSaveData.get(secName, KEY_UNLOCK,     false);
		mUseCount  = iSaveData.get(secName, KEY_USE_COUNT,  0);

	}

	public void save( SaveData iSaveData )
	{
		string secName = string.Format(SAVE_KEY + "_" + PREFIX_FORMAT, getID() );

		//固有データセーブ
		iSaveData.set(secName, KEY_UNLOCK, isUnLock() );
		iSaveData.set(secName, KEY_USE_COUNT, mUseCount );
	}
	
}
