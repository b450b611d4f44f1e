// Stand-in for the Unity engine (not Unity): the plain components and assets the game's scripts use.
// Nothing is drawn or heard: they keep what is set on them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
		public bool enabled = true;
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class Animator : Behaviour
	{
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get { return false; } }
		public int particleCount { get { return 0; } }
	}

	public class AudioClip : Object
	{
	}

	public class TextAsset : Object
	{
		private string mText;

		public TextAsset(string iText) { mText = iText; }

		public string text { get { return mText; } }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		[NonSerialized] private bool mIsPlaying;

		public bool isPlaying { get { return mIsPlaying; } }

		public void Play() { mIsPlaying = clip != null; }
		public void Stop() { mIsPlaying = false; }
		public void PlayOneShot(AudioClip iClip) { }
	}

	public class Camera : Behaviour
	{
		// the first live camera
		public static Camera main
		{
			get
			{
				foreach (Component lComponent in Host.liveComponents())
				{
					Camera lCamera = lComponent as Camera;
					if (lCamera != null && lCamera.enabled && lCamera.gameObject.activeInHierarchy) return lCamera;
				}
				return null;
			}
		}

		// orthographic, one unit a pixel, the screen's centre at the camera's position
		public Ray ScreenPointToRay(Vector3 iPosition)
		{
			Vector3 lCentre = transform.position;
			Vector3 lOrigin = new Vector3(lCentre.x + iPosition.x - Screen.width / 2f, lCentre.y + iPosition.y - Screen.height / 2f, lCentre.z);
			return new Ray(lOrigin, Vector3.forward);
		}
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public float time;
		public float speed = 1;
		internal float mLength;
		internal bool mPlayed;

		public float length { get { return mLength; } }
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		[NonSerialized] private Dictionary<string, AnimationState> mStates = new Dictionary<string, AnimationState>();

		public AnimationState this[string iName]
		{
			get
			{
				AnimationState lState;
				return mStates.TryGetValue(iName, out lState) ? lState : null;
			}
		}

		// a played state is playing while its time is within [0, length)
		public bool isPlaying
		{
			get
			{
				foreach (AnimationState lState in mStates.Values)
				{
					if (lState.mPlayed && lState.time >= 0 && lState.time < lState.length) return true;
				}
				return false;
			}
		}

		public bool Play()
		{
			if (clip == null) return false;
			return Play(clip.name);
		}

		public bool Play(string iName)
		{
			AnimationState lState = this[iName];
			if (lState == null)
			{
				lState = new AnimationState();
				lState.mLength = clip != null && clip.name == iName ? clip.length : 0;
				mStates[iName] = lState;
			}
			lState.time = 0;
			lState.mPlayed = true;
			return true;
		}

		// once played, a state's time moves every frame, past its ends too
		internal void advance(float iDeltaTime)
		{
			foreach (AnimationState lState in mStates.Values)
			{
				if (lState.mPlayed) lState.time += iDeltaTime * lState.speed;
			}
		}
	}
}
