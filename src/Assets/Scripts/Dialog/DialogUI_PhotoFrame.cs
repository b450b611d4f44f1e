using UnityEngine;

/// <summary>
/// DialogUI_PhotoFrame.cs
/// 枠付き写真表示用のダイアログUI
/// </summary>
public class DialogUI_PhotoFrame : MenuButtonGroup
{
	// 写真左半分のアイテムID
	private const string PHOTO_PARTS_ID_LEFT	= "PhotoParts_Left";
	
	// 写真右半分のアイテムID
	private const string PHOTO_PARTS_ID_RIGHT	= "PhotoParts_Right";

	// 写真の左半分表示用テクスチャー
	public GameObject leftPhoto;

	// 写真の右半分表示用テクスチャー
	public GameObject rightPhoto;

	// アイテム辞書
	private Items mItems;

	/// <summary>
	/// 出現条件満たしているかをテスト
	/// 【引数】
	/// 　　なし
	/// 【戻り値】
	/// 　　なし
	/// </summary>
	public void updateStatus()
	{
		updateLeftPhotoParts();
		updateRightPhotoParts();
	}

	/// <summary>
	/// 左写真テクスチャのアクティブ状態を更新
	/// 【引数】
	/// 　　なし
	/// 【戻り値】
	/// 　　なし
	/// </summary>
	private void updateLeftPhotoParts()
	{
		Item leftPhotoItem = mItems.GetItem(PHOTO_PARTS_ID_LEFT);
		// アイテムを持ってるなら
		if(leftPhotoItem.isUsed())
		{
			leftPhoto.SetActive(true);
		}
		// 持ってないなら
		else
		{
			leftPhoto.SetActive(false);
		}
	}

	/// <summary>
	/// 右写真テクスチャのアクティブ状態を更新
	/// 【引数】
	/// 　　なし
	/// 【戻り値】
	/// 　　なし
	/// </summary>
	private void updateRightPhotoParts()
	{
		Item rightPhotoItem = mItems.GetItem(PHOTO_PARTS_ID_RIGHT);
		// アイテムを持ってるなら
		if(rightPhotoItem.isUsed())
		{
			rightPhoto.SetActive(true);
		}
		// 持ってないなら
		else
		{
			rightPhoto.SetActive(false);
		}
	}

	/// <summary>
	/// Awake
	/// 生成時呼び出し
	/// 【引数】
	/// 　　なし
	/// 【戻り値】
	/// 　　なし
	/// </summary>
	protected override void Awake()
	{
		base.Awake();

		mItems = Items.GetInstance();

		updateStatus();
	}
}
