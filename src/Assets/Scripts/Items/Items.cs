/*
 * Holds the serialized Item list. It finds items by numeric ID through a dictionary or by StringID
 * through a linear search, and loads item resources from fixed Resources folder prefixes. It
 * registers under ITEMS with SaveData and passes save and load on to each Item, which writes its
 * own ITEM_ section. Initialize builds the dictionary before registering and loading, so it must
 * run before GetItem(int).
 */
using UnityEngine;

/// <summary>
/// Items.
/// </summary>
public class Items : XMLSingleton<Items> , ISaveLoad
{
	// リソースパス書式
	private const string RESOURCE_PATH_FORMAT = "Items/Item_";
	private const string RESOURCE_PATH_FORMAT_ICON = "Items/Icons/ItemIcon_";
	private const string RESOURCE_PATH_FORMAT_WINDOW_UI = "Items/WindowUIs/";

	// セーブキー
	private const string SAVE_KEY = "ITEMS";

	public Item[] List; 

	// セーブとロード(ISaveLoad実装)
	// アイテムの状態をセーブ、ロード

	// セーブ
	void ISaveLoad.save(SaveData iSaveData)
	{
		foreach (Item item in GetItems())
		{
			item.save(iSaveData);
		}
	}
	
	// ロード
	void ISaveLoad.load(SaveData iSaveData)
	{
		foreach (Item item in GetItems())
		{
			item.load(iSaveData);
		}
	}

	// Items配列とItems配列の検索用辞書オブジェクトを取得

	public Item[] GetItems()
	{
		return List;
	}

	[System.Serializable]
	private class ItemDictionary : IIdentifiableDictionary<int, Item> {
		public ItemDictionary(Item[] iList, int iInvalid) : base(iList, iInvalid) {
		}
	}
	
	private ItemDictionary mItemDictionary;

	// IDからアイテムを引く
	public Item GetItem(int iID) {
		// Unknown IDs give null.
		return mItemDictionary.ContainsKey(iID) ? mItemDictionary[iID] : null;
	}
	
	// 文字列IDからからアイテムを引く
	public Item GetItem(string iStringID)
	{
		// Returns the first item whose StringID matches; a null iStringID throws.
		foreach (Item item in List)
		{
			if (iStringID.Equals(item.getStringID())) 
			{
				return item;
			}
		}

		return null;
	}

	// resources of a string ID: the item, its icon, its window UI

	public static T_TYPE GetResource<T_TYPE>(string iStringID) where T_TYPE : UnityEngine.Object
	{
		// The path is the prefix plus the string ID, e.g. StringID key gives Items/Item_key.
		// Resources.Load returns null when no T_TYPE asset is at that path.
		return Resources.Load<T_TYPE>(RESOURCE_PATH_FORMAT + iStringID);
	}

	public static T_TYPE GetIconResource<T_TYPE>(string iStringID) where T_TYPE : UnityEngine.Object
	{
		return Resources.Load<T_TYPE>(RESOURCE_PATH_FORMAT_ICON + iStringID);
	}

	public static T_TYPE GetWindowUIResource<T_TYPE>(string iStringID) where T_TYPE : UnityEngine.Object
	{
		return Resources.Load<T_TYPE>(RESOURCE_PATH_FORMAT_WINDOW_UI + iStringID);
	}

	protected override void Initialize() {
		// 辞書構築
		mItemDictionary = new ItemDictionary(List, 0);

		// セーブオブジェクトに自身を登録
		SaveData.GetInstance().addRegister(SAVE_KEY, this);
		// ロードしたいタイミングが分からない時はとりあえずここでロード
		// ロード処理ではセーブオブジェクトのデータが参照できない場合がある
		SaveData.GetInstance().load(SAVE_KEY);
	}
	
	void OnDestroy() {
		// セーブオブジェクトから登録解除
		SaveData item = SaveData.GetInstance();
		// Stops when GetInstance gives no live instance.
		if( !item ) return;
		item.removeRegister(SAVE_KEY);
	}

}
