/*
 * Shows the one of four objects that matches the BrightnessManager's light and curtain state. In
 * Awake it registers with that manager and applies the current state. OnDestroy unregisters it,
 * and skips this when the manager is already gone.
 */
using UnityEngine;

public class ViewBrightness : MonoBehaviour
{
	public GameObject lightOFF_CurtainOFF;
	public GameObject lightOFF_CurtainON;
	public GameObject lightON_CurtainOFF;
	public GameObject lightON_CurtainON;

	private BrightnessManager mBrightnessManager = null;

	/********************/
	/* public functions */
	/********************/
	public void updateStatus()
	{
		// Each case activates its own object and deactivates the other three. A state outside
		// these four leaves all four objects unchanged.
		switch (mBrightnessManager.getState())
		{
			case BrightnessState.LIGHT_OFF_CURTAIN_OFF:
				lightOFF_CurtainOFF.SetActive(true);
				lightOFF_CurtainON.SetActive(false);
				lightON_CurtainOFF.SetActive(false);
				lightON_CurtainON.SetActive(false);
				break;

			case BrightnessState.LIGHT_OFF_CURTAIN_ON:
				lightOFF_CurtainOFF.SetActive(false);
				lightOFF_CurtainON.SetActive(true);
				lightON_CurtainOFF.SetActive(false);
				lightON_CurtainON.SetActive(false);
				break;

			case BrightnessState.LIGHT_ON_CURTAIN_OFF:
				lightOFF_CurtainOFF.SetActive(false);
				lightOFF_CurtainON.SetActive(false);
				lightON_CurtainOFF.SetActive(true);
				lightON_CurtainON.SetActive(false);
				break;

			case BrightnessState.LIGHT_ON_CURTAIN_ON:
				lightOFF_CurtainOFF.SetActive(false);
				lightOFF_CurtainON.SetActive(false);
				lightON_CurtainOFF.SetActive(false);
				lightON_CurtainON.SetActive(true);
				break;
		}
	}

	/***********************/
	/* Standard  functions */
	/***********************/
	private void Awake()
	{
		mBrightnessManager = SingletonMonoBehaviour<BrightnessManager>.GetInstance();
		mBrightnessManager.addRegister(this);
		updateStatus();
	}

	private void OnDestroy()
	{
		// The Unity null check skips unregistering when the manager has already been destroyed,
		// for example during scene teardown.
		if(! mBrightnessManager){ return; }
		mBrightnessManager.removeRegister(this);
	}
}
