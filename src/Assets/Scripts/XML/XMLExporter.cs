/*
 * Export has an empty body, so calling it does nothing.
 */
using UnityEngine;

public static class XMLExporter
{
	public static void Export(object iObject, string iXML)
	{
	}
}
