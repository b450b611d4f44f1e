// Stand-in for the Unity engine (not Unity): Object, with the fake null of destroyed objects,
// Instantiate (a copy of the whole tree), Destroy at the end of the frame, DontDestroyOnLoad and FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] private string mName = string.Empty;
		[NonSerialized] internal bool mDestroyed;

		public virtual string name
		{
			get { return mName; }
			set { mName = value; }
		}

		// a destroyed object equals null, as in Unity
		public static bool operator ==(Object iA, Object iB)
		{
			bool lNullA = isNull(iA);
			bool lNullB = isNull(iB);
			if (lNullA || lNullB) return lNullA && lNullB;
			return ReferenceEquals(iA, iB);
		}

		public static bool operator !=(Object iA, Object iB)
		{
			return !(iA == iB);
		}

		public static implicit operator bool(Object iObject)
		{
			return !isNull(iObject);
		}

		public override bool Equals(object iOther)
		{
			// This is plain reference equality, unlike Unity, where Equals(null) on a destroyed
			// object is true, just as with the == operator.
			return ReferenceEquals(this, iOther);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name;
		}

		private static bool isNull(Object iObject)
		{
			return ReferenceEquals(iObject, null) || iObject.mDestroyed;
		}

		public static Object Instantiate(Object iOriginal)
		{
			GameObject lOriginal = iOriginal is Component ? ((Component)iOriginal).gameObject : iOriginal as GameObject;
			// Unity also copies Objects that are neither GameObjects nor components, such as
			// assets; here those throw.
			if (lOriginal == null) throw new ArgumentException("Instantiate: nothing to copy");

			Dictionary<Object, Object> lCopies = new Dictionary<Object, Object>();
			GameObject lCopy = copyTree(lOriginal, null, lCopies);
			lCopy.name = lOriginal.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> lPair in lCopies)
			{
				if (lPair.Key is Component) copyFields((Component)lPair.Key, (Component)lPair.Value, lCopies);
			}
			Host.awakeTree(lCopy);
			return lCopies[iOriginal];
		}

		public static void Destroy(Object iObject)
		{
			Host.destroyLater(iObject);
		}

		public static void DestroyObject(Object iObject)
		{
			Host.destroyLater(iObject);
		}

		public static void DontDestroyOnLoad(Object iObject)
		{
			GameObject lObject = iObject is Component ? ((Component)iObject).gameObject : iObject as GameObject;
			// This marks the root of the tree; Unity applies it only to a root object and warns
			// otherwise.
			lObject.transform.root.gameObject.mKeep = true;
		}

		public static Object FindObjectOfType(Type iType)
		{
			// Only components are searched; Unity's version also finds GameObjects and other
			// loaded Object types.
			foreach (Component lComponent in Host.liveComponents())
			{
				if (iType.IsInstanceOfType(lComponent) && lComponent.gameObject.activeInHierarchy) return lComponent;
			}
			return null;
		}

		// copies the objects and their components; the fields are copied once all copies exist
		private static GameObject copyTree(GameObject iOriginal, Transform iParent, Dictionary<Object, Object> iCopies)
		{
			GameObject lCopy = new GameObject(iOriginal.name);
			lCopy.SetActive(iOriginal.activeSelf);
			lCopy.layer = iOriginal.layer;
			if (iParent != null) lCopy.transform.setParent(iParent);
			iCopies[iOriginal] = lCopy;
			iCopies[iOriginal.transform] = lCopy.transform;
			foreach (Component lComponent in iOriginal.components())
			{
				if (lComponent is Transform) continue;
				iCopies[lComponent] = lCopy.addComponentRaw(lComponent.GetType());
			}
			foreach (Transform lChild in iOriginal.transform.children())
			{
				copyTree(lChild.gameObject, lCopy.transform, iCopies);
			}
			return lCopy;
		}

		private static void copyFields(Component iFrom, Component iTo, Dictionary<Object, Object> iCopies)
		{
			foreach (FieldInfo lField in Host.fields(iFrom.GetType(), true))
			{
				lField.SetValue(iTo, remap(lField.GetValue(iFrom), iCopies));
			}
		}

		// a reference into the copied tree points at the copy
		private static object remap(object iValue, Dictionary<Object, Object> iCopies)
		{
			Object lObject = iValue as Object;
			if (!ReferenceEquals(lObject, null))
			{
				Object lCopy;
				return iCopies.TryGetValue(lObject, out lCopy) ? lCopy : lObject;
			}
			Array lArray = iValue as Array;
			if (lArray != null && typeof(Object).IsAssignableFrom(lArray.GetType().GetElementType()))
			{
				Array lNew = Array.CreateInstance(lArray.GetType().GetElementType(), lArray.Length);
				for (int i = 0; i < lArray.Length; i++) lNew.SetValue(remap(lArray.GetValue(i), iCopies), i);
				return lNew;
			}
			return iValue;
		}
	}
}
