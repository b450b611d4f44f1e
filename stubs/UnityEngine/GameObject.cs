// Stand-in for the Unity engine (not Unity): GameObject, Component, Transform, Behaviour and MonoBehaviour.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		[NonSerialized] private List<Component> mComponents = new List<Component>();
		[NonSerialized] private Transform mTransform;
		[NonSerialized] private bool mActiveSelf = true;
		[NonSerialized] internal bool mIsAsset;
		[NonSerialized] internal bool mKeep;
		[NonSerialized] internal bool mDestroying;

		public int layer;

		public GameObject(string iName) : this(iName, false)
		{
		}

		internal GameObject(string iName, bool iIsAsset)
		{
			name = iName;
			mIsAsset = iIsAsset;
			if (!iIsAsset) Host.addObject(this);
			mTransform = (Transform)addComponentRaw(typeof(Transform));
		}

		public Transform transform { get { return mTransform; } }
		public bool activeSelf { get { return mActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (!mActiveSelf) return false;
				Transform lParent = mTransform.parent;
				return lParent == null || lParent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool iValue)
		{
			mActiveSelf = iValue;
			// Unity calls OnEnable when an object turns active and OnDisable when it turns
			// inactive; this stub calls neither and only runs Awake on components not yet awoken.
			if (iValue) Host.awakeTree(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type iType)
		{
			if (iType == typeof(Transform)) return mTransform;
			foreach (RequireComponent lRequire in iType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(lRequire.m_Type0) == null) AddComponent(lRequire.m_Type0);
			}
			Component lComponent = addComponentRaw(iType);
			Host.setSerializedDefaults(lComponent);
			if (!mIsAsset && activeInHierarchy) Host.awake(lComponent);
			return lComponent;
		}

		internal Component addComponentRaw(Type iType)
		{
			Component lComponent = (Component)Activator.CreateInstance(iType, true);
			lComponent.mGameObject = this;
			mComponents.Add(lComponent);
			if (!mIsAsset) Host.addComponent(lComponent);
			return lComponent;
		}

		internal void removeComponent(Component iComponent)
		{
			mComponents.Remove(iComponent);
		}

		internal List<Component> components()
		{
			return mComponents;
		}

		public T GetComponent<T>() where T : Component
		{
			return GetComponent(typeof(T)) as T;
		}

		public Component GetComponent(Type iType)
		{
			foreach (Component lComponent in mComponents)
			{
				if (iType.IsInstanceOfType(lComponent) && !lComponent.mDestroyed) return lComponent;
			}
			return null;
		}

		// the object itself and its children, skipping inactive objects
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> lFound = new List<T>();
			collect(this, lFound);
			return lFound.ToArray();
		}

		private static void collect<T>(GameObject iObject, List<T> iFound) where T : Component
		{
			if (!iObject.activeInHierarchy) return;
			foreach (Component lComponent in iObject.mComponents)
			{
				if (lComponent is T && !lComponent.mDestroyed) iFound.Add((T)lComponent);
			}
			foreach (Transform lChild in iObject.mTransform.children())
			{
				collect(lChild.gameObject, iFound);
			}
		}

		public void SendMessage(string iMethodName)
		{
			sendMessage(iMethodName, false, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string iMethodName, object iValue)
		{
			sendMessage(iMethodName, true, iValue, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string iMethodName, object iValue, SendMessageOptions iOptions)
		{
			sendMessage(iMethodName, true, iValue, iOptions);
		}

		private void sendMessage(string iMethodName, bool iHasValue, object iValue, SendMessageOptions iOptions)
		{
			bool lReceived = false;
			foreach (Component lComponent in mComponents.ToArray())
			{
				if (!(lComponent is MonoBehaviour) || lComponent.mDestroyed) continue;
				if (iHasValue) lReceived |= Host.call(lComponent, iMethodName, iValue);
				else lReceived |= Host.call(lComponent, iMethodName);
			}
			if (!lReceived && iOptions == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + iMethodName + " has no receiver!");
			}
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject mGameObject;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public override string name
		{
			get { return mGameObject.name; }
			set { mGameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return mGameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return mGameObject.GetComponentsInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool mAwoken;
		[NonSerialized] internal bool mStarted;

		public void Invoke(string iMethodName, float iTime)
		{
			Host.invoke(this, iMethodName, iTime);
		}
	}

	public class Transform : Component
	{
		[NonSerialized] private Transform mParent;
		[NonSerialized] private List<Transform> mChildren = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				// keeps the world position, as Unity does
				Vector3 lPosition = position;
				setParent(value);
				position = lPosition;
			}
		}

		internal void setParent(Transform iParent)
		{
			if (mParent != null) mParent.mChildren.Remove(this);
			mParent = iParent;
			if (iParent != null) iParent.mChildren.Add(this);
		}

		internal List<Transform> children()
		{
			return mChildren;
		}

		public Transform root { get { return mParent == null ? this : mParent.root; } }

		public Vector3 position
		{
			// Here a position is the parent's position plus the local one, with no rotation or
			// scale, whereas Unity applies the parent's rotation and scale.
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		public int childCount { get { return mChildren.Count; } }

		public Transform GetChild(int iIndex)
		{
			return mChildren[iIndex];
		}

		// a direct child by name
		public Transform Find(string iName)
		{
			foreach (Transform lChild in mChildren)
			{
				// Names are matched exactly against direct children. Unity's Find also takes a
				// path such as "a/b", which gives null here.
				if (lChild.name == iName) return lChild;
			}
			return null;
		}

		public Transform FindChild(string iName)
		{
			return Find(iName);
		}

		public void Translate(float iX, float iY, float iZ)
		{
			localPosition = localPosition + new Vector3(iX, iY, iZ);
		}
	}
}
