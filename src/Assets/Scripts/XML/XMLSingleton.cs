/*
 * A base class for singletons filled from a TextAsset. Import hands the asset's text to
 * XMLUtility.Import, which fills the subclass's List field, and Export always returns false.
 */
using UnityEngine;

/// <summary>
/// XMLインポート用のクラス
/// </summary>
public abstract class XMLSingleton<T> : SingletonMonoBehaviour<T>, IXMLImport where T : XMLSingleton<T>
{
	public TextAsset XML;	// データ

	#region IXMLImport
	public bool Import()
	{
		XMLUtility.Import (this, XML.text);

		return true;
	}

	public bool Export()
	{
		return false;
	}
	#endregion
}
