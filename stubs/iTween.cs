// Stand-in for the iTween tweening library: a small working replacement (not the library),
// written for this project's callers. Every tween is linear; it runs from the next frame over "time" seconds.
using UnityEngine;
using System.Collections;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
	}

	private enum TweenType
	{
		MOVE_TO,
		MOVE_BY,
		SCALE_TO,
		VALUE_TO,
		FADE_TO,
	}

	private TweenType mType;
	private Hashtable mArgs;
	private float mElapsed = 0.0f;
	private bool mStarted = false;
	private bool mFinished = false;	// done or stopped: never updates again

	// start values, captured at the first Update
	private Vector3 mFromPosition;
	private Vector3 mFromScale;
	private SpriteRenderer[] mRenderers;
	private float[] mFromAlphas;

	/********************/
	/* public functions */
	/********************/
	public static void MoveTo(GameObject iTarget, Hashtable iArgs)
	{
		launch(iTarget, TweenType.MOVE_TO, iArgs);
	}

	public static void MoveBy(GameObject iTarget, Hashtable iArgs)
	{
		launch(iTarget, TweenType.MOVE_BY, iArgs);
	}

	public static void ScaleTo(GameObject iTarget, Hashtable iArgs)
	{
		launch(iTarget, TweenType.SCALE_TO, iArgs);
	}

	public static void ValueTo(GameObject iTarget, Hashtable iArgs)
	{
		launch(iTarget, TweenType.VALUE_TO, iArgs);
	}

	public static void FadeTo(GameObject iTarget, float iAlpha, float iTime)
	{
		Hashtable lArgs = new Hashtable();
		lArgs.Add("alpha", iAlpha);
		lArgs.Add("time", iTime);
		launch(iTarget, TweenType.FADE_TO, lArgs);
	}

	// ends every tween of the object at once
	public static void Stop(GameObject iTarget)
	{
		foreach (iTween lTween in iTarget.GetComponentsInChildren<iTween>())
		{
			if (lTween.gameObject != iTarget || lTween.mFinished) { continue; }
			lTween.mFinished = true;
			Destroy(lTween);
		}
	}

	/*********************/
	/* private functions */
	/*********************/
	private static void launch(GameObject iTarget, TweenType iType, Hashtable iArgs)
	{
		iTween lTween = iTarget.AddComponent<iTween>();
		lTween.mType = iType;
		lTween.mArgs = iArgs;
	}

	private void Update()
	{
		if (mFinished) { return; }

		if (!mStarted)
		{
			captureStart();
			mStarted = true;
		}

		mElapsed += Time.deltaTime;
		float lTime = getFloat("time", 0.0f);
		float lRate = (lTime <= 0.0f) ? 1.0f : Mathf.Min(1.0f, mElapsed / lTime);
		apply(lRate);

		if (lRate >= 1.0f)
		{
			mFinished = true;
			Destroy(this);
			complete();
		}
	}

	private void captureStart()
	{
		mFromPosition = transform.position;
		mFromScale = transform.localScale;
		if (mType == TweenType.FADE_TO)
		{
			mRenderers = GetComponentsInChildren<SpriteRenderer>();
			mFromAlphas = new float[mRenderers.Length];
			for (int i = 0; i < mRenderers.Length; i++)
			{
				mFromAlphas[i] = mRenderers[i].color.a;
			}
		}
	}

	private void apply(float iRate)
	{
		switch (mType)
		{
		case TweenType.MOVE_TO:
			transform.position = lerpAxes(mFromPosition, iRate);
			break;
		case TweenType.MOVE_BY:
			Vector3 lBy = new Vector3(getFloat("x", 0.0f), getFloat("y", 0.0f), getFloat("z", 0.0f));
			transform.position = mFromPosition + lBy * iRate;
			break;
		case TweenType.SCALE_TO:
			transform.localScale = lerpAxes(mFromScale, iRate);
			break;
		case TweenType.VALUE_TO:
			float lValue = lerp(getFloat("from", 0.0f), getFloat("to", 0.0f), iRate);
			string lUpdate = mArgs["onupdate"] as string;
			if (!string.IsNullOrEmpty(lUpdate)) { gameObject.SendMessage(lUpdate, lValue); }
			break;
		case TweenType.FADE_TO:
			float lAlpha = getFloat("alpha", 0.0f);
			for (int i = 0; i < mRenderers.Length; i++)
			{
				if (!mRenderers[i]) { continue; }
				Color lColor = mRenderers[i].color;
				lColor.a = lerp(mFromAlphas[i], lAlpha, iRate);
				mRenderers[i].color = lColor;
			}
			break;
		}
	}

	// oncomplete goes to oncompletetarget, else to the tweened object
	private void complete()
	{
		string lComplete = mArgs["oncomplete"] as string;
		if (string.IsNullOrEmpty(lComplete)) { return; }

		GameObject lTarget = mArgs.ContainsKey("oncompletetarget") ? mArgs["oncompletetarget"] as GameObject : gameObject;
		if (lTarget) { lTarget.SendMessage(lComplete); }
	}

	// from iFrom towards the x, y, z given; the axes not given stay as they were at the start
	private Vector3 lerpAxes(Vector3 iFrom, float iRate)
	{
		Vector3 lResult = iFrom;
		if (mArgs.ContainsKey("x")) { lResult.x = lerp(iFrom.x, getFloat("x", 0.0f), iRate); }
		if (mArgs.ContainsKey("y")) { lResult.y = lerp(iFrom.y, getFloat("y", 0.0f), iRate); }
		if (mArgs.ContainsKey("z")) { lResult.z = lerp(iFrom.z, getFloat("z", 0.0f), iRate); }
		return lResult;
	}

	private float lerp(float iFrom, float iTo, float iRate)
	{
		return iFrom + (iTo - iFrom) * iRate;
	}

	// values may be float, double or int
	private float getFloat(string iKey, float iDefault)
	{
		if (!mArgs.ContainsKey(iKey)) { return iDefault; }
		return System.Convert.ToSingle(mArgs[iKey]);
	}
}
