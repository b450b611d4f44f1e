/*
 * Holds the serialized Gimmick list, indexes it by ID and stores each gimmick's finished flag
 * through SaveData. Initialize builds the dictionary first, then registers under GIMMICKS and
 * loads that key, so GetGimmick(int) works only after Initialize. OnDestroy unregisters the same
 * key.
 */
using UnityEngine;

/// <summary>
/// Gimmicks.
/// </summary>
public class Gimmicks : XMLSingleton<Gimmicks> , ISaveLoad
{
	// リソースパス書式
	private const string RESOURCE_PATH_FORMAT = "Gimmicks/Gimmick_{0:000}";
	private const string RESOURCE_PATH_FORMAT_ICON = "GimmickIcons/Gimmick_{0:000}";

	// セーブキー
	private const string SAVE_KEY = "GIMMICKS";

	// 各種パラメータのキー: 書式
	private const string PREFIX_FORMAT = "{0:000}"; // 例 : KEY_001
	private const string KEY_FINISHED = "finished";	// 達成済み


	public Gimmick[] List; 


	// セーブとロード(ISaveLoad実装)

	// セーブ
	void ISaveLoad.save(SaveData iSaveData)
	{
		foreach (Gimmick item in GetGimmicks())
		{
			// Each gimmick gets its own section, e.g. ID 7 gives GIMMICKS_007.
			string secName = string.Format("GIMMICKS_" + PREFIX_FORMAT, item.ID);

			//固有データセーブ
			iSaveData.set(secName, KEY_FINISHED, item.isFinish() );
		}
	}
	
	// ロード
	void ISaveLoad.load(SaveData iSaveData)
	{
		foreach (Gimmick item in GetGimmicks())
		{
		    string secName = string.Format("GIMMICKS_" + PREFIX_FORMAT, item.ID);

			//固有データロード
			item.setFinish( iSaveData.get(secName, KEY_FINISHED, item.isFinish()) );

		}
	}

	// Gimmicks配列とGimmicks配列の検索用辞書オブジェクトを取得

	public Gimmick[] GetGimmicks()
	{
		return List;
	}

	[System.Serializable]
	private class GimmickDictionary : IIdentifiableDictionary<int, Gimmick> {
		public GimmickDictionary(Gimmick[] iList, int iInvalid) : base(iList, iInvalid) {
		}
	}
	
	private GimmickDictionary mGimmickDictionary;
	
	// IDからGimmickを引く	
	public Gimmick GetGimmick(int iID) {
		// Returns null for an ID that is not in the dictionary, rather than throwing.
		return mGimmickDictionary.ContainsKey(iID) ? mGimmickDictionary[iID] : null;
	}
	// 名前からGimmickを引く
	public Gimmick GetGimmick(string iName)
	{	
		// Searches the list in order by Name and returns the first match; a null iName throws.
		foreach (Gimmick item in List)
		{
			if (iName.Equals(item.Name)) 
			{
				return item;
			}
		}		
		return null;
	}

	protected override void Initialize() {
		// 辞書構築
		mGimmickDictionary = new GimmickDictionary(List, 0);

		// セーブオブジェクトに自身を登録
		SaveData.GetInstance().addRegister(SAVE_KEY, this);
		// ロードしたいタイミングが分からない時はとりあえずここでロード
		// ロード処理ではセーブオブジェクトのデータが参照できない場合がある
		SaveData.GetInstance().load(SAVE_KEY);
	}
	
	void OnDestroy() {
		// セーブオブジェクトから登録解除
		SaveData item = SaveData.GetInstance();
		// Does not unregister when GetInstance gives no live SaveData instance.
		if( !item ) return;
		item.removeRegister(SAVE_KEY);
	}

}
