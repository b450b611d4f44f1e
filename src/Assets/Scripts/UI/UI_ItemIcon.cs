/**
 * アイテムアイコン.
 * 
 * <pre>
 * 
 * プレハブに、アイテム情報を登録して使う場合に使用
 * その際はアイテム名をプレハブの名前に指定すると便利
 * 
 * </pre>
 * 
 * @since  12/13/2013
 */
public class UI_ItemIcon : ObjectInfomation
{
	/**
     * アイテム情報を登録する。
     * @param iItem を登録オブジェクトとして登録する。
     */
	public void SetItem(Item iItem)
	{
		this.SetData(iItem);
	}
	
	/**
     * 登録されているアイテム情報を取得する。
     * @return 登録されているアイテムを返す。
     */
	public Item GetItem()
	{
		return(this.GetData<Item>());
	}
}
