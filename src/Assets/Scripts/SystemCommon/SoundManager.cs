using UnityEngine;

/// <summary>
/// SoundManager
/// Plays the SE and the BGM; kept across scenes
/// </summary>
public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
	private const string SE_PATH = "Sounds/SE/";
	private const string BGM_PATH = "Sounds/BGM/";

	private AudioSource mSESource;		// plays the SE
	private AudioSource mBGMSource;		// plays the BGM
	private float mFadeFrom;			// BGM volume at the fade's start
	private float mFadeTo;				// BGM volume at the fade's end
	private float mFadeTime;			// length of the fade
	private float mFadeTimer;			// time gone in the fade
	private bool mIsFading;				// fading or not
	private bool mIsStopAfterFade;		// stop the BGM when the fade ends

	// play a SE once
	public void PlaySE(SEList iSE)
	{
		if(iSE == SEList.NONE) return;
		mSESource.PlayOneShot(Resources.Load<AudioClip>(SE_PATH + iSE.ToString()));
	}

	// loop a BGM at once
	public void PlayBGM(BGMList iBGM, float iVolume)
	{
		PlayBGM(iBGM, iVolume, 0.0f);
	}

	// loop a BGM, fading in from 0 to iVolume over iFadeTime
	public void PlayBGM(BGMList iBGM, float iVolume, float iFadeTime)
	{
		mBGMSource.clip = Resources.Load<AudioClip>(BGM_PATH + iBGM.ToString());
		mBGMSource.loop = true;
		mBGMSource.volume = 0.0f;
		mBGMSource.Play();
		startFade(iVolume, iFadeTime, false);
	}

	// fade the BGM out over iFadeTime, then stop it
	public void StopBGM(float iFadeTime)
	{
		startFade(0.0f, iFadeTime, true);
	}

	protected override void Initialize()
	{
		DontDestroyOnLoad(gameObject);
		mSESource = gameObject.AddComponent<AudioSource>();
		mBGMSource = gameObject.AddComponent<AudioSource>();
		mIsFading = false;
	}

	void Update()
	{
		if(!mIsFading) return;
		updateFade(Time.deltaTime);
	}

	private void startFade(float iTo, float iTime, bool iIsStop)
	{
		mFadeFrom = mBGMSource.volume;
		mFadeTo = iTo;
		mFadeTime = iTime;
		mFadeTimer = 0.0f;
		mIsStopAfterFade = iIsStop;
		mIsFading = true;
		// a fade time of 0 ends here
		updateFade(0.0f);
	}

	private void updateFade(float iDeltaTime)
	{
		mFadeTimer += iDeltaTime;
		float lRate = (mFadeTimer < mFadeTime) ? mFadeTimer / mFadeTime : 1.0f;
		mBGMSource.volume = mFadeFrom + (mFadeTo - mFadeFrom) * lRate;
		if(lRate < 1.0f) return;

		mIsFading = false;
		if(mIsStopAfterFade) mBGMSource.Stop();
	}
}
