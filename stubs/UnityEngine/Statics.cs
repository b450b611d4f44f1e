// Stand-in for the Unity engine (not Unity): Input (one pointer, as mouse button 0 and touch 0), Physics raycasts
// against BoxColliders, Time, Screen, Application, GUI.Button, PlayerPrefs in a file and Resources' blank placeholders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled,
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static bool sHeld;
		internal static bool sDown;
		internal static bool sUp;
		internal static Vector2 sPosition;
		internal static Vector2 sLastPosition;

		public static Vector3 mousePosition { get { return sPosition; } }
		public static bool GetMouseButtonDown(int iButton) { return iButton == 0 && sDown; }
		public static bool GetMouseButtonUp(int iButton) { return iButton == 0 && sUp; }
		public static bool GetMouseButton(int iButton) { return iButton == 0 && sHeld; }
		public static int touchCount { get { return sHeld || sUp ? 1 : 0; } }

		public static Touch GetTouch(int iIndex)
		{
			// iIndex is ignored and fingerId stays 0; Unity throws for an index outside the
			// current touches.
			Touch lTouch = new Touch();
			lTouch.position = sPosition;
			lTouch.deltaPosition = sPosition - sLastPosition;
			if (sDown) lTouch.phase = TouchPhase.Began;
			else if (sUp) lTouch.phase = TouchPhase.Ended;
			else if (lTouch.deltaPosition != Vector2.zero) lTouch.phase = TouchPhase.Moved;
			else lTouch.phase = TouchPhase.Stationary;
			return lTouch;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray iRay, out RaycastHit oHit)
		{
			return Raycast(iRay, out oHit, float.PositiveInfinity);
		}

		// the nearest (smallest z) enabled box on an active object that holds the point
		public static bool Raycast(Ray iRay, out RaycastHit oHit, float iDistance)
		{
			BoxCollider lNearest = null;
			foreach (Component lComponent in Host.liveComponents())
			{
				BoxCollider lBox = lComponent as BoxCollider;
				if (lBox == null || !lBox.enabled || !lBox.gameObject.activeInHierarchy) continue;
				Vector3 lCentre = lBox.transform.position;
				// Only the origin's x and y are tested against lBox.size around the object's
				// position, and the ray's direction and iDistance are ignored. Unity casts along
				// the direction and reports no hit beyond the distance.
				if (Math.Abs(iRay.origin.x - lCentre.x) > lBox.size.x / 2 || Math.Abs(iRay.origin.y - lCentre.y) > lBox.size.y / 2) continue;
				if (lNearest == null || lCentre.z < lNearest.transform.position.z) lNearest = lBox;
			}
			oHit = new RaycastHit(lNearest);
			return lNearest != null;
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed values; Unity reports the real screen or window size.
		/// </summary>
		public static int width = 640;
		public static int height = 960;
	}

	public static class Application
	{
		public static void LoadLevel(string iName)
		{
			Host.sNextScene = iName;
		}
	}

	public static class GUI
	{
		// true in the frame the pointer goes down inside the rect (y from the top of the screen)
		public static bool Button(Rect iRect, string iText)
		{
			// iText is ignored and nothing is drawn; Unity draws the button and returns true when
			// a click is released over it.
			return Input.sDown && iRect.Contains(new Vector2(Input.sPosition.x, Screen.height - Input.sPosition.y));
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, object> sValues;

		public static int GetInt(string iKey, int iDefault) { return get(iKey, iDefault); }
		public static float GetFloat(string iKey, float iDefault) { return get(iKey, iDefault); }
		public static string GetString(string iKey, string iDefault) { return get(iKey, iDefault); }
		public static void SetInt(string iKey, int iValue) { values()[iKey] = iValue; }
		public static void SetFloat(string iKey, float iValue) { values()[iKey] = iValue; }
		public static void SetString(string iKey, string iValue) { values()[iKey] = iValue; }

		public static void DeleteAll()
		{
			values().Clear();
		}

		// a line a key: type, key and value, tab separated
		public static void Save()
		{
			if (Host.prefsPath == null) return;
			List<string> lLines = new List<string>();
			foreach (KeyValuePair<string, object> lPair in values())
			{
				string lValue = Convert.ToString(lPair.Value, CultureInfo.InvariantCulture);
				lLines.Add(lPair.Value.GetType().Name + "\t" + lPair.Key + "\t" + Uri.EscapeDataString(lValue));
			}
			File.WriteAllLines(Host.prefsPath, lLines);
		}

		internal static void forget()
		{
			sValues = null;
		}

		private static T get<T>(string iKey, T iDefault)
		{
			object lValue;
			return values().TryGetValue(iKey, out lValue) && lValue is T ? (T)lValue : iDefault;
		}

		// read at the first use
		private static Dictionary<string, object> values()
		{
			if (sValues != null) return sValues;
			sValues = new Dictionary<string, object>();
			if (Host.prefsPath == null || !File.Exists(Host.prefsPath)) return sValues;
			foreach (string lLine in File.ReadAllLines(Host.prefsPath))
			{
				string[] lParts = lLine.Split('\t');
				if (lParts.Length != 3) continue;
				string lValue = Uri.UnescapeDataString(lParts[2]);
				if (lParts[0] == "Int32") sValues[lParts[1]] = int.Parse(lValue, CultureInfo.InvariantCulture);
				else if (lParts[0] == "Single") sValues[lParts[1]] = float.Parse(lValue, CultureInfo.InvariantCulture);
				else sValues[lParts[1]] = lValue;
			}
			return sValues;
		}
	}

	public static class Resources
	{
		// every load answers a blank placeholder: an object outside the scene named after the path's last part,
		// with a SpriteRenderer, T, and a blank child for each empty Unity object field of T
		public static T Load<T>(string iPath) where T : Object
		{
			// Unity returns null when nothing exists at the path.
			string lName = iPath.Substring(iPath.LastIndexOf('/') + 1);
			if (!typeof(Component).IsAssignableFrom(typeof(T)) && typeof(T) != typeof(GameObject))
			{
				Object lAsset = (Object)Activator.CreateInstance(typeof(T), true);
				lAsset.name = lName;
				return (T)lAsset;
			}
			GameObject lObject = new GameObject(lName, true);
			lObject.AddComponent<SpriteRenderer>();
			if (typeof(T) == typeof(GameObject)) return lObject as T;
			Component lComponent = lObject.AddComponent(typeof(T));
			if (lComponent is Animation) ((Animation)lComponent).clip = blankClip(lName);
			foreach (FieldInfo lField in Host.fields(typeof(T), false))
			{
				fillField(lComponent, lField);
			}
			return (T)(object)lComponent;
		}

		/// <summary>
		/// This does nothing; Unity unloads the asset from memory.
		/// </summary>
		public static void UnloadAsset(Object iAsset)
		{
		}

		private static void fillField(Component iComponent, FieldInfo iField)
		{
			Type lType = iField.FieldType;
			if (lType.IsArray && isPart(lType.GetElementType()))
			{
				Array lArray = (Array)iField.GetValue(iComponent);
				if (lArray != null && lArray.Length > 0) return;
				lArray = Array.CreateInstance(lType.GetElementType(), 1);
				lArray.SetValue(blankPart(iComponent, lType.GetElementType(), iField.Name), 0);
				iField.SetValue(iComponent, lArray);
			}
			else if (isPart(lType) && (Object)iField.GetValue(iComponent) == null)
			{
				iField.SetValue(iComponent, blankPart(iComponent, lType, iField.Name));
			}
		}

		private static bool isPart(Type iType)
		{
			return typeof(Component).IsAssignableFrom(iType) || iType == typeof(GameObject);
		}

		private static Object blankPart(Component iOwner, Type iType, string iName)
		{
			GameObject lChild = new GameObject(iName, true);
			lChild.transform.setParent(iOwner.transform);
			if (iType == typeof(GameObject)) return lChild;
			Component lComponent = lChild.AddComponent(iType);
			if (lComponent is Animation) ((Animation)lComponent).clip = blankClip(iName);
			return lComponent;
		}

		private static AnimationClip blankClip(string iName)
		{
			AnimationClip lClip = new AnimationClip();
			lClip.name = iName;
			return lClip;
		}
	}
}
