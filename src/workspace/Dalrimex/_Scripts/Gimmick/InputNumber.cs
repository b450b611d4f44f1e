using UnityEngine;

/// <summary>
/// One digit of a number lock: each action turns it 0 to 9 and round
/// </summary>
[RequireComponent(typeof(TextMesh))]
public class InputNumber : ButtonGroup
{
	private int mNumber;
	
	public int getNumber()
	{
		return mNumber;
	}
	
	public override void OnButtonActionHandler (TapBehaviour iTapBehaviour)
	{
		base.OnButtonActionHandler(iTapBehaviour);
		
		mNumber = (mNumber + 1) % 10;
		draw();
	}
	
	protected override void Awake ()
	{
		base.Awake();
		mNumber = 0;
		draw();
	}
	
	// show the digit
	private void draw()
	{
		GetComponent<TextMesh>().text = mNumber.ToString();
	}
}
