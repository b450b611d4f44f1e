/*
 * A UIWindow that draws its text into textBox before opening. The shorter open overloads pass one
 * position as both start and end, and the overload without a time passes 0.
 */
using UnityEngine;

public class TextWindow : UIWindow
{
	public TextBox textBox;
	
	public void open(GameObject iResumeObject, ResponseType iReactionType, Vector3 iPosition, string iText)
	{
		open(iResumeObject, iReactionType, iPosition, iPosition, 0, iText);
	}
	
	public void open(GameObject iResumeObject, ResponseType iReactionType, Vector3 iPosition, float iTime, string iText)
	{
		open(iResumeObject, iReactionType, iPosition, iPosition, iTime,  iText);
	}
	
	public void open(GameObject iResumeObject, ResponseType iReactionType, Vector3 iFrom, Vector3 iTo, float iTime, string iText)
	{
		// The text is drawn before the base open, so the window opens with its content already in
		// place.
		textBox.draw(iText);
		
		base.open(iResumeObject, iReactionType, iFrom, iTo, iTime);
	}
}
