/*
 * A number input for a padlock gimmick. After the base input handles each tap, it asks the nearest
 * Gimmick_PadLockWithNumbers to check the lock, then plays the tap sound. That padlock is searched
 * for on this object first, then up through its parents.
 */
using UnityEngine;

public class PasswordInputNumber : InputNumber
{
	public SEList tapButtonSE;
	
	private Gimmick_PadLockWithNumbers mInputedHandler;
	private SoundManager mSoundManager;
	
	public override void OnButtonActionHandler (TapBehaviour iTapBehaviour)
	{
		base.OnButtonActionHandler(iTapBehaviour);
		
		mInputedHandler.lockCheck();
		mSoundManager.PlaySE(tapButtonSE);
	}
	
	protected override void Awake ()
	{
		base.Awake();
		setInputedHandler();
		
		mSoundManager = SingletonMonoBehaviour<SoundManager>.GetInstance();
	}
	
	private void setInputedHandler()
	{
		for (Transform t = transform; t != null; t = t.parent){
			mInputedHandler = t.GetComponent<Gimmick_PadLockWithNumbers>();
			if (mInputedHandler != null) break; 
		}
	}
}
