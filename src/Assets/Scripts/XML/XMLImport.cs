/*
 * An XML import component whose Import and Export both return true without reading the XML asset.
 */
using UnityEngine;

/// <summary>
/// XMLインポート用のクラス
/// </summary>
public class XMLImport : MonoBehaviour, IXMLImport
{
	public TextAsset XML;	// 読み込みXML

	#region IXMLImport
	public bool Import()
	{
		return true;
	}

	public bool Export()
	{
		return true;
	}
	#endregion
}
