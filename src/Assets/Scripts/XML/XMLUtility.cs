/*
 * Fills an object's public array field named List from XML through reflection. Import creates one
 * array entry for each Element tag found anywhere in the document. Each child of that tag sets the
 * public field with the same name, converted by createObject.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System;

/// <summary>
/// XMLユーティリティ
/// XMLを利用する場合の便利機能が集まっています
/// </summary>
public static class XMLUtility
{
	/// <summary>
	/// インポート
	/// </summary>
	public static void Import(object iObject, string iXML)
	{
		// データ作成
		XmlDocument xmlDoc = new XmlDocument();
		// A null XmlResolver stops the parser from resolving external resources during loading.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(iXML);

		// 要素取得
		XmlNodeList nodeLists = xmlDoc.GetElementsByTagName("Element");

		// 行数取ったら配列作成
		FieldInfo fieldInfo = iObject.GetType().GetField("List");
		// List must be an array type, and its element type needs a parameterless constructor for
		// Activator.CreateInstance.
		Type classType = fieldInfo.FieldType.GetElementType();
		Array arrayData = Array.CreateInstance(classType, nodeLists.Count);
		fieldInfo.SetValue(iObject, arrayData);
		
		// 取得した行列数で織りていく
		for(int index=0; index<nodeLists.Count; index++)
		{
			// データ作る
			object newElement = Activator.CreateInstance(classType);
			
			// ノードの情報だけ詳しく
			foreach(XmlNode node in nodeLists[index])
			{
				// For example, <Element><ID>3</ID><Name>Box</Name></Element> sets ID to 3 and Name
				// to "Box". A child whose name matches no field makes GetField return null, and
				// reading FieldType then throws.
				Type fieldType = classType.GetField(node.Name).FieldType;
				object objectData = createObject(fieldType, node);
				FieldInfo childFieldInfo = newElement.GetType().GetField(node.Name);
				childFieldInfo.SetValue(newElement, objectData);
			}
			arrayData.SetValue(newElement, index);
		}
		xmlDoc = null;
	}

	#region 生成ヘルパー
	static object createObject(Type iType, XmlNode iNode)
	{
		object obj = null;
		// もし値型なら値を取得して返す
		if(iType.IsPrimitive)
		{
			// Empty text leaves a primitive as null, and any type other than a primitive or a
			// string also comes back null.
			if(iNode.InnerText != string.Empty)
			{
				obj = System.ComponentModel.TypeDescriptor.GetConverter(iType).ConvertFrom(iNode.InnerText);
			}
		}
		// 文字列なら文字列取って返す
		else if(iType == typeof(string))
		{
			obj = iNode.InnerText;
		}
		return obj;
	}
	#endregion
}
