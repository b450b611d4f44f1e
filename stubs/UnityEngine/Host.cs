// Stand-in for the Unity engine (not Unity's API): the host side that the Unity player would be.
// example/ and the tests use it to register how each scene is built, load scenes, step frames,
// press, move and release the pointer, quit, and reset everything between tests.
// The rest of the engine stand-in keeps its state here: live objects, messages, Invoke and the frame.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		// the file PlayerPrefs are kept in; null keeps them in memory only
		public static string prefsPath;

		private static Dictionary<string, Action> sScenes = new Dictionary<string, Action>();
		private static string sSceneName;
		internal static string sNextScene;
		private static List<GameObject> sObjects = new List<GameObject>();
		private static List<Component> sComponents = new List<Component>();
		private static List<Object> sDestroyLater = new List<Object>();
		private static List<Invocation> sInvocations = new List<Invocation>();
		private static bool sPressLater;
		private static bool sReleaseLater;
		private static Dictionary<string, MethodInfo> sMethods = new Dictionary<string, MethodInfo>();
		private static Dictionary<Type, FieldInfo[]> sCopied = new Dictionary<Type, FieldInfo[]>();
		private static Dictionary<Type, FieldInfo[]> sSerialized = new Dictionary<Type, FieldInfo[]>();

		private class Invocation
		{
			public MonoBehaviour mBehaviour;
			public string mMethodName;
			public float mTime;
		}

		/*************/
		/* host side */
		/*************/
		public static void addScene(string iName, Action iBuild)
		{
			sScenes[iName] = iBuild;
		}

		public static string getSceneName()
		{
			return sSceneName;
		}

		// destroys what is not kept, then builds the scene, as Application.LoadLevel does at the end of a frame
		public static void loadScene(string iName)
		{
			sNextScene = null;
			foreach (GameObject lObject in sObjects.ToArray())
			{
				if (!lObject.transform.root.gameObject.mKeep) destroyLater(lObject);
			}
			destroyNow();
			sSceneName = iName;
			sScenes[iName]();
		}

		// one frame: Start, Update, animations, OnGUI, Invoke, then what was destroyed and the next scene
		public static void step(float iDeltaTime = 1f / 30)
		{
			Time.deltaTime = iDeltaTime;
			Input.sDown = sPressLater;
			Input.sUp = sReleaseLater && !sPressLater;
			sPressLater = false;
			sReleaseLater = false;

			MonoBehaviour[] lBehaviours = behaviours();
			foreach (MonoBehaviour lBehaviour in lBehaviours)
			{
				if (!isRunning(lBehaviour) || lBehaviour.mStarted) continue;
				lBehaviour.mStarted = true;
				call(lBehaviour, "Start");
			}
			foreach (MonoBehaviour lBehaviour in lBehaviours)
			{
				if (isRunning(lBehaviour) && lBehaviour.mStarted) call(lBehaviour, "Update");
			}
			foreach (Component lComponent in liveComponents())
			{
				Animation lAnimation = lComponent as Animation;
				if (lAnimation != null && isRunning(lAnimation)) lAnimation.advance(iDeltaTime);
			}
			// Unity runs FixedUpdate and LateUpdate each frame and calls OnGUI once for each GUI
			// event, at least layout and repaint. This stub has no FixedUpdate or LateUpdate pass
			// and calls OnGUI once per frame.
			foreach (MonoBehaviour lBehaviour in lBehaviours)
			{
				if (isRunning(lBehaviour) && lBehaviour.mStarted) call(lBehaviour, "OnGUI");
			}
			foreach (Invocation lInvocation in sInvocations.ToArray())
			{
				lInvocation.mTime -= iDeltaTime;
				if (lInvocation.mTime > 0) continue;
				sInvocations.Remove(lInvocation);
				if (lInvocation.mBehaviour) call(lInvocation.mBehaviour, lInvocation.mMethodName);
			}

			if (Input.sUp) Input.sHeld = false;
			Input.sLastPosition = Input.sPosition;
			destroyNow();
			if (sNextScene != null) loadScene(sNextScene);
		}

		public static void press(Vector2 iPosition)
		{
			Input.sPosition = iPosition;
			Input.sLastPosition = iPosition;
			Input.sHeld = true;
			sPressLater = true;
		}

		public static void move(Vector2 iPosition)
		{
			Input.sPosition = iPosition;
		}

		public static void release()
		{
			sReleaseLater = true;
		}

		public static void pause(bool iPause)
		{
			foreach (Component lComponent in liveComponents()) call(lComponent, "OnApplicationPause", iPause);
		}

		public static void quit()
		{
			foreach (Component lComponent in liveComponents()) call(lComponent, "OnApplicationQuit");
		}

		// forgets every object, scene, invocation, the pointer and the PlayerPrefs read so far
		public static void reset()
		{
			foreach (GameObject lObject in sObjects.ToArray()) markDestroyed(lObject);
			sObjects.Clear();
			sComponents.Clear();
			sDestroyLater.Clear();
			sInvocations.Clear();
			sScenes.Clear();
			sSceneName = null;
			sNextScene = null;
			sPressLater = false;
			sReleaseLater = false;
			Input.sHeld = false;
			Input.sDown = false;
			Input.sUp = false;
			Input.sPosition = Vector2.zero;
			Input.sLastPosition = Vector2.zero;
			Time.deltaTime = 0;
			Screen.width = 640;
			Screen.height = 960;
			PlayerPrefs.forget();
		}

		/**********************/
		/* the engine's state */
		/**********************/
		internal static void addObject(GameObject iObject)
		{
			sObjects.Add(iObject);
		}

		internal static void addComponent(Component iComponent)
		{
			sComponents.Add(iComponent);
		}

		internal static List<Component> liveComponents()
		{
			List<Component> lLive = new List<Component>();
			foreach (Component lComponent in sComponents)
			{
				if (!lComponent.mDestroyed && !lComponent.gameObject.mDestroying) lLive.Add(lComponent);
			}
			return lLive;
		}

		private static MonoBehaviour[] behaviours()
		{
			List<MonoBehaviour> lBehaviours = new List<MonoBehaviour>();
			foreach (Component lComponent in sComponents)
			{
				if (lComponent is MonoBehaviour) lBehaviours.Add((MonoBehaviour)lComponent);
			}
			return lBehaviours.ToArray();
		}

		private static bool isRunning(Behaviour iBehaviour)
		{
			if (iBehaviour.mDestroyed || iBehaviour.gameObject.mDestroying) return false;
			if (iBehaviour is MonoBehaviour && !((MonoBehaviour)iBehaviour).mAwoken) return false;
			return iBehaviour.enabled && iBehaviour.gameObject.activeInHierarchy;
		}

		internal static void awake(Component iComponent)
		{
			MonoBehaviour lBehaviour = iComponent as MonoBehaviour;
			if (lBehaviour == null || lBehaviour.mAwoken) return;
			lBehaviour.mAwoken = true;
			call(lBehaviour, "Awake");
		}

		// wakes the components that wait, on the objects of the tree that are active
		internal static void awakeTree(GameObject iObject)
		{
			if (iObject.mIsAsset) return;
			foreach (Component lComponent in iObject.components().ToArray())
			{
				if (iObject.activeInHierarchy) awake(lComponent);
			}
			foreach (Transform lChild in iObject.transform.children().ToArray())
			{
				if (iObject.activeInHierarchy) awakeTree(lChild.gameObject);
			}
		}

		internal static void invoke(MonoBehaviour iBehaviour, string iMethodName, float iTime)
		{
			Invocation lInvocation = new Invocation();
			lInvocation.mBehaviour = iBehaviour;
			lInvocation.mMethodName = iMethodName;
			lInvocation.mTime = iTime;
			sInvocations.Add(lInvocation);
		}

		internal static void destroyLater(Object iObject)
		{
			if (!iObject) return;
			GameObject lObject = iObject as GameObject;
			if (lObject != null) lObject.mDestroying = true;
			sDestroyLater.Add(iObject);
		}

		// OnDestroy, then the object is gone
		private static void destroyNow()
		{
			while (sDestroyLater.Count > 0)
			{
				Object lObject = sDestroyLater[0];
				sDestroyLater.RemoveAt(0);
				if (!lObject) continue;
				GameObject lGameObject = lObject as GameObject;
				if (lGameObject != null)
				{
					callTree(lGameObject, "OnDestroy");
					Transform lParent = lGameObject.transform.parent;
					if (lParent != null) lParent.children().Remove(lGameObject.transform);
					markDestroyed(lGameObject);
				}
				else
				{
					Component lComponent = (Component)lObject;
					call(lComponent, "OnDestroy");
					lComponent.gameObject.removeComponent(lComponent);
					lComponent.mDestroyed = true;
					sComponents.Remove(lComponent);
				}
			}
		}

		private static void callTree(GameObject iObject, string iMethodName)
		{
			foreach (Component lComponent in iObject.components().ToArray())
			{
				MonoBehaviour lBehaviour = lComponent as MonoBehaviour;
				if (lBehaviour != null && lBehaviour.mAwoken && !lBehaviour.mDestroyed) call(lBehaviour, iMethodName);
			}
			foreach (Transform lChild in iObject.transform.children().ToArray()) callTree(lChild.gameObject, iMethodName);
		}

		private static void markDestroyed(GameObject iObject)
		{
			iObject.mDestroyed = true;
			sObjects.Remove(iObject);
			foreach (Component lComponent in iObject.components())
			{
				lComponent.mDestroyed = true;
				sComponents.Remove(lComponent);
			}
			foreach (Transform lChild in iObject.transform.children()) markDestroyed(lChild.gameObject);
		}

		/************/
		/* messages */
		/************/
		// calls the method of that name, public or private, declared on the type or a base; false when there is none
		internal static bool call(Component iComponent, string iMethodName, params object[] iArgs)
		{
			MethodInfo lMethod = findMethod(iComponent.GetType(), iMethodName, iArgs.Length);
			if (lMethod == null && iArgs.Length > 0) lMethod = findMethod(iComponent.GetType(), iMethodName, 0);
			if (lMethod == null) return false;
			try
			{
				// A Start or other message that returns IEnumerator is invoked, but its body never
				// runs here because the returned enumerator is dropped; Unity runs such a Start as
				// a coroutine.
				lMethod.Invoke(iComponent, lMethod.GetParameters().Length == 0 ? null : iArgs);
			}
			catch (TargetInvocationException lException)
			{
				ExceptionDispatchInfo.Capture(lException.InnerException).Throw();
			}
			return true;
		}

		private static MethodInfo findMethod(Type iType, string iMethodName, int iArgCount)
		{
			string lKey = iType.FullName + ":" + iMethodName + ":" + iArgCount;
			MethodInfo lMethod;
			if (sMethods.TryGetValue(lKey, out lMethod)) return lMethod;
			for (Type lType = iType; lType != null && lMethod == null; lType = lType.BaseType)
			{
				foreach (MethodInfo lCandidate in lType.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (lCandidate.Name == iMethodName && lCandidate.GetParameters().Length == iArgCount) { lMethod = lCandidate; break; }
				}
			}
			sMethods[lKey] = lMethod;
			return lMethod;
		}

		/**********/
		/* fields */
		/**********/
		// the game's public or [SerializeField] fields; with the engine's own state too, what Instantiate copies
		internal static FieldInfo[] fields(Type iType, bool iWithEngine)
		{
			Dictionary<Type, FieldInfo[]> lCache = iWithEngine ? sCopied : sSerialized;
			FieldInfo[] lFields;
			if (lCache.TryGetValue(iType, out lFields)) return lFields;
			List<FieldInfo> lList = new List<FieldInfo>();
			for (Type lType = iType; lType != typeof(Object); lType = lType.BaseType)
			{
				bool lIsEngine = lType.Namespace == "UnityEngine";
				if (lIsEngine && !iWithEngine) continue;
				foreach (FieldInfo lField in lType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!lField.IsDefined(typeof(NonSerializedAttribute), false) && (lIsEngine || isSerialized(lField))) lList.Add(lField);
				}
			}
			lFields = lList.ToArray();
			lCache[iType] = lFields;
			return lFields;
		}

		private static bool isSerialized(FieldInfo iField)
		{
			return iField.IsPublic || iField.IsDefined(typeof(SerializeField), false);
		}

		// what Unity's serializer gives a new component: "" strings, empty arrays, new [Serializable] classes
		internal static void setSerializedDefaults(Component iComponent)
		{
			foreach (FieldInfo lField in fields(iComponent.GetType(), false))
			{
				Type lType = lField.FieldType;
				if (lField.GetValue(iComponent) != null || lField.IsInitOnly) continue;
				if (lType == typeof(string)) lField.SetValue(iComponent, string.Empty);
				else if (lType.IsArray) lField.SetValue(iComponent, Array.CreateInstance(lType.GetElementType(), 0));
				else if (lType.IsClass && !typeof(Object).IsAssignableFrom(lType) && lType.IsDefined(typeof(SerializableAttribute), false) && lType.GetConstructor(Type.EmptyTypes) != null)
				{
					lField.SetValue(iComponent, Activator.CreateInstance(lType));
				}
			}
		}
	}
}
