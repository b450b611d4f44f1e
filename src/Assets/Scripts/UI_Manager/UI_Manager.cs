using UnityEngine;

/**
 * UI管理マネージャ.
 * 
 * @since  12/13/2013
 */
public class UI_Manager : SingletonMonoBehaviour<UI_Manager>
{
	//==================================================================================
	// メンバ変数
	//==================================================================================
	
	private Transform mTransform = null;// 自身のTransform

	/// <summary>
    /// 初期化
    /// </summary>
	protected override void Initialize()
	{
		this.mTransform    = transform;// 自身のTransform
	}
	
    /// <summary>
     ///  有効化されているフレームに作成.
     /// </summary>
     /// <param name="iName">
     /// プレハブ名.<br/>
     /// プレハブ名は Resources/UIs/ 以下に存在している必要があります.
     /// </param>
     /// <returns>作成されたオブジェクト変数を返す。</returns>
	public T_TYPE create<T_TYPE>(string iName) where T_TYPE : Component
	{
        string path = "UIs/" + iName;                               // ロードするUIのパス
        T_TYPE handle = Resources.Load<T_TYPE>(path);               // プレハブ実体取得
        T_TYPE ui = Instantiate(handle) as T_TYPE;                  // プレハブ実体からプレハブ作成
        ui.transform.parent = this.mTransform;                      // 親の設定
        return(ui);
    }
}
