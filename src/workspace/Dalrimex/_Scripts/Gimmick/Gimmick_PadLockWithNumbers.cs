using UnityEngine;

/// <summary>
/// Number padlock: finished when its digits show correctNumbers
/// </summary>
public class Gimmick_PadLockWithNumbers : GimmickController_Base
{
	public int[] correctNumbers;
	
	// called by PasswordInputNumber at each input
	public void lockCheck()
	{
		if (!isCorrect()) return;
		
		Gimmicks.GetInstance().GetGimmick(id).setFinish(true);
	}
	
	// the digits under it, in order, against correctNumbers
	private bool isCorrect()
	{
		InputNumber[] lInputNumbers = GetComponentsInChildren<InputNumber>();
		if (lInputNumbers.Length != correctNumbers.Length) return false;
		
		for (int i = 0; i < lInputNumbers.Length; i++) {
			if (lInputNumbers[i].getNumber() != correctNumbers[i]) return false;
		}
		return true;
	}
}
