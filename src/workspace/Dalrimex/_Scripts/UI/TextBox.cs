using UnityEngine;

/// <summary>
/// Shows a text on its TextMesh
/// </summary>
[RequireComponent(typeof(TextMesh))]
public class TextBox : MonoBehaviour
{
	public void draw(string iText)
	{
		GetComponent<TextMesh>().text = iText;
	}
}
