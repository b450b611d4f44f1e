// Stand-in for the Unity engine (not Unity): the value types and math that the game's scripts use.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float iX, float iY) { x = iX; y = iY; }

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public static Vector2 operator +(Vector2 iA, Vector2 iB) { return new Vector2(iA.x + iB.x, iA.y + iB.y); }
		public static Vector2 operator -(Vector2 iA, Vector2 iB) { return new Vector2(iA.x - iB.x, iA.y - iB.y); }
		/// <summary>
		/// The comparison is exact here, unlike Unity, where Vector2 and Vector3 equality also
		/// treats vectors with a tiny difference as equal. The same holds for Vector3 below.
		/// </summary>
		public static bool operator ==(Vector2 iA, Vector2 iB) { return iA.x == iB.x && iA.y == iB.y; }
		public static bool operator !=(Vector2 iA, Vector2 iB) { return !(iA == iB); }
		public static implicit operator Vector3(Vector2 iV) { return new Vector3(iV.x, iV.y, 0); }
		public static implicit operator Vector2(Vector3 iV) { return new Vector2(iV.x, iV.y); }

		public override bool Equals(object iOther) { return iOther is Vector2 && this == (Vector2)iOther; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode(); }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float iX, float iY, float iZ) { x = iX; y = iY; z = iZ; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator +(Vector3 iA, Vector3 iB) { return new Vector3(iA.x + iB.x, iA.y + iB.y, iA.z + iB.z); }
		public static Vector3 operator -(Vector3 iA, Vector3 iB) { return new Vector3(iA.x - iB.x, iA.y - iB.y, iA.z - iB.z); }
		public static Vector3 operator *(Vector3 iA, float iB) { return new Vector3(iA.x * iB, iA.y * iB, iA.z * iB); }
		public static bool operator ==(Vector3 iA, Vector3 iB) { return iA.x == iB.x && iA.y == iB.y && iA.z == iB.z; }
		public static bool operator !=(Vector3 iA, Vector3 iB) { return !(iA == iB); }

		public override bool Equals(object iOther) { return iOther is Vector3 && this == (Vector3)iOther; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float iR, float iG, float iB, float iA) { r = iR; g = iG; b = iB; a = iA; }

		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	// y from the top of the screen, as GUI rects are
	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float iX, float iY, float iWidth, float iHeight) { x = iX; y = iY; width = iWidth; height = iHeight; }

		public float xMin { get { return x; } }
		public float yMin { get { return y; } }
		public float xMax { get { return x + width; } }
		public float yMax { get { return y + height; } }

		public bool Contains(Vector2 iPoint)
		{
			return iPoint.x >= xMin && iPoint.x < xMax && iPoint.y >= yMin && iPoint.y < yMax;
		}
	}

	public static class Mathf
	{
		public static float Min(float iA, float iB) { return iA < iB ? iA : iB; }
		public static float Max(float iA, float iB) { return iA > iB ? iA : iB; }
		public static int Clamp(int iValue, int iMin, int iMax) { return iValue < iMin ? iMin : (iValue > iMax ? iMax : iValue); }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 iOrigin, Vector3 iDirection) { origin = iOrigin; direction = iDirection; }
	}

	public struct RaycastHit
	{
		private Collider mCollider;

		internal RaycastHit(Collider iCollider) { mCollider = iCollider; }

		public Collider collider { get { return mCollider; } }
		/// <summary>
		/// This is always the collider's transform; Unity gives the attached Rigidbody's transform
		/// when the collider has one.
		/// </summary>
		public Transform transform { get { return mCollider == null ? null : mCollider.transform; } }
	}

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class SerializeField : System.Attribute
	{
	}

	[System.AttributeUsage(System.AttributeTargets.Method)]
	public class ContextMenu : System.Attribute
	{
		/// <summary>
		/// The item name is dropped; in Unity it adds an Inspector context menu entry that runs the
		/// method.
		/// </summary>
		public ContextMenu(string iItemName) { }
	}

	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : System.Attribute
	{
		public System.Type m_Type0;

		public RequireComponent(System.Type iType) { m_Type0 = iType; }
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver,
	}

	public static class Debug
	{
		public static void Log(object iMessage) { System.Console.WriteLine(iMessage); }
		/// <summary>
		/// This prints to standard output with a prefix; Unity records an error entry in its log.
		/// </summary>
		public static void LogError(object iMessage) { System.Console.WriteLine("Error: " + iMessage); }
	}
}
