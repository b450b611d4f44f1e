using UnityEngine;

/// <summary>
/// GimmickController_Base.cs
/// ギミックの制御をするギミックタップ時のベースクラス
/// </summary>
public abstract class GimmickController_Base : ButtonGroup, IIdentifiable<int>
{
	// ギミックのID
	public int id ;

	// ギミック管理くん
	protected GimmickManager mGimmickManager;

	// サウンド管理くん
	private SoundManager mSoundManager;

	// アイテム管理くん
	private Items mItems;			
	#region IIdentifiableClass<int>
	public int getID()
	{
		return id;
	}
	#endregion
	#region ButtonGroup
	/// <summary>
	/// Awake
	/// 生成時
	/// 【引数】
	/// 　　なし
	/// 【戻り値】
	/// 　　なし
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		mSoundManager = SoundManager.GetInstance();
		mGimmickManager = GimmickManager.GetInstance();
		// ギミックコントローラ登録
		mGimmickManager.addRegister(this);
	}
	#endregion
	#region IGimmickChangeEvent
	/// <summary>
	/// onOtherGimmickUpdate
	/// 他のギミックの更新呼び出し
	/// 【引数】
	/// 　　iFinishedGimmick:更新があったギミック
	/// 【戻り値】
	/// 　　なし
	/// </summary>
	public virtual void onOtherGimmickUpdate(Gimmick iFinishedGimmick)
	{

	}
	#endregion

	#region IItemChangeEvent
	/// <summary>
	/// onOtherItemUpdate
	/// アイテムの更新呼び出し
	/// 【引数】
	/// 　　なし
	/// 【戻り値】
	/// 　　なし
	/// </summary>
	public virtual void onOtherItemUpdate()
	{

	}
	#endregion

	/// <summary>
	/// IsSelectItem
	/// 選択中のアイテムが既定のアイテムかどうかを返す
	/// 【引数】
	/// 　　iKeyItem:比較するアイテム
	/// 　　iIsKeyItemDelete:アイテムスロットからアイテムを削除するかしないか
	/// 【戻り値】
	/// 　　存在するかどうか
	/// </summary>
	protected virtual bool isSelectItem(Item iKeyItem, bool iIsKeyItemDelete)
	{
		// アイテムが無いなら
		if(iKeyItem == null)
			return false;

		// 選択中のアイテムが取得できるかどうか
		Item selectedItem = Menu_ItemSlot.getInstamce().getSelectedItem();

		// 同じアイテムなら削除する。
		if(selectedItem != null && selectedItem == iKeyItem)
		{
			if(iIsKeyItemDelete)
			{
				Menu_ItemSlot.getInstamce().releaseSelectSlot();
				Menu_ItemSlot.getInstamce().removeItem(iKeyItem);
			}

			return true;
		}

		return false;
	}
	
	/// <summary>
	/// IsFinish
	/// ギミックの終了判定を返す
	/// 【引数】
	/// 　　なし
	/// 【戻り値】
	/// 　　終了フラグ
	/// </summary>
	protected virtual bool isFinish()
	{
		// ギミック処理を既に行っているか
		Gimmick gimmick = Gimmicks.GetInstance().GetGimmick(id);
		return gimmick.isFinish();
	}

	/// <summary>
	/// ReleaseItemSlot
	/// アイテムを消費しているなら、アイテムスロットとselectSlotから解放
	/// 【引数】
	/// 　　iItemID:解放するアイテムのID
	/// 【戻り値】
	/// 　　なし
	/// </summary>
	protected void releaseItemslot(string iItemID)
	{
		Menu_ItemSlot.getInstamce().releaseSelectSlot();
		Menu_ItemSlot.getInstamce().removeItem(iItemID);
	}
	
	/// <summary>
	/// SE再生
	/// 【引数】
	/// 　　iSEName:再生するSE
	/// 【戻り値】
	/// 　　なし
	/// </summary>
	protected void playSE(SEList iSEName)
	{
		mSoundManager.PlaySE(iSEName);
	}

	void OnDestroy()
	{
		if(!mGimmickManager) return;
		mGimmickManager.removeRegister(this);
	}
}
