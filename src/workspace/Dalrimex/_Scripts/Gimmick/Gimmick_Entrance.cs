using UnityEngine;

/// <summary>
/// Entrance: finished when every panel switch under it is lit
/// </summary>
public class Gimmick_Entrance : GimmickController_Base
{
	// called by PanelSwitch when its lamp lights
	public void onInputPanel()
	{
		foreach (PanelSwitch lPanelSwitch in GetComponentsInChildren<PanelSwitch>()) {
			if (!lPanelSwitch.isSwitch()) return;
		}
		
		Gimmicks.GetInstance().GetGimmick(id).setFinish(true);
	}
}
