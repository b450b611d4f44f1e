/*
 * Keeps an on/off flag and shows one of two objects to match it. reverseSwitch also plays the
 * light switch sound, while setON and setOFF, offered in the context menu, change state silently.
 */
using UnityEngine;

public class Switch : MonoBehaviour
{
	public GameObject switch_On;
	public GameObject switch_Off;
	public bool startOFF = true;
	
	private bool mIsSwitch;
	private SoundManager mSoundManager;
	
	public bool isSwitch()
	{
		return mIsSwitch;
	}
	
	public void reverseSwitch()
	{
		setSwitch(!mIsSwitch);
        mSoundManager.PlaySE(SEList.LIGHT_SWITCH);
	}
	
	public void setSwitch(bool iIsSwitiON)
	{
		// Either object may be left unset, and the flag is still recorded.
		if (switch_On != null) {
			switch_On.SetActive(iIsSwitiON);
		}
		
		if (switch_Off != null) {
			switch_Off.SetActive(!iIsSwitiON);
		}
		
		mIsSwitch = iIsSwitiON;
	}
	
	[ContextMenu ("ON")]
	public void setON()
	{
		setSwitch(true);
	}
	
	[ContextMenu ("OFF")]
	public void setOFF()
	{
		setSwitch(false);
	}
	
	#region Unityのコールバック
	private void Awake()
	{
		// Without startOFF the objects keep their scene state, while mIsSwitch stays at its
		// default of false.
		if (startOFF) setSwitch(false);
		mSoundManager = SingletonMonoBehaviour<SoundManager>.GetInstance();
	}
	#endregion
}
