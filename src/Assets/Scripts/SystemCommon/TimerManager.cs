using UnityEngine;

/// <summary>
/// TimerManager
/// Counts the play time; kept across scenes
/// </summary>
public class TimerManager : SingletonMonoBehaviour<TimerManager>
{
	private float mTime;		// play time in seconds
	private bool mIsRunning;	// counting or not

	public void start()
	{
		mIsRunning = true;
	}

	public void stop()
	{
		mIsRunning = false;
	}

	// stop and set the time to 0
	public void reset()
	{
		stop();
		mTime = 0.0f;
	}

	public float getTime()
	{
		return mTime;
	}

	protected override void Initialize()
	{
		DontDestroyOnLoad(gameObject);
	}

	void Update()
	{
		if(!mIsRunning) return;
		mTime += Time.deltaTime;
	}
}
