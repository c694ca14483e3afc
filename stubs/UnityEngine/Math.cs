/*
 * Stand-in for the game engine (not the engine itself): the value types and maths helpers the
 * scripts call. Random draws from a generator that Engine.Reset seeds again, so runs repeat.
 */
namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float iX, float iY)
		{
			x = iX;
			y = iY;
		}

		public static implicit operator Vector2(Vector3 iVector)
		{
			return new Vector2(iVector.x, iVector.y);
		}

		public static implicit operator Vector3(Vector2 iVector)
		{
			return new Vector3(iVector.x, iVector.y, 0f);
		}

		public override string ToString()
		{
			return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ")";
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float iX, float iY, float iZ)
		{
			x = iX;
			y = iY;
			z = iZ;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 back { get { return new Vector3(0f, 0f, -1f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

		public static Vector3 Scale(Vector3 iA, Vector3 iB)
		{
			return new Vector3(iA.x * iB.x, iA.y * iB.y, iA.z * iB.z);
		}

		/// <summary>
		/// Unlike Unity's Vector3.Lerp, which clamps iRate to 0..1, this version does not clamp, so
		/// a rate of 2 from (0,0,0) to (1,0,0) gives (2,0,0).
		/// </summary>
		public static Vector3 Lerp(Vector3 iFrom, Vector3 iTo, float iRate)
		{
			return iFrom + (iTo - iFrom) * iRate;
		}

		public static Vector3 operator +(Vector3 iA, Vector3 iB)
		{
			return new Vector3(iA.x + iB.x, iA.y + iB.y, iA.z + iB.z);
		}

		public static Vector3 operator -(Vector3 iA, Vector3 iB)
		{
			return new Vector3(iA.x - iB.x, iA.y - iB.y, iA.z - iB.z);
		}

		public static Vector3 operator *(Vector3 iA, float iB)
		{
			return new Vector3(iA.x * iB, iA.y * iB, iA.z * iB);
		}

		public static Vector3 operator *(float iA, Vector3 iB)
		{
			return iB * iA;
		}

		/// <summary>
		/// This compares exactly, component by component, unlike Unity, whose == treats vectors as
		/// equal when they differ by a tiny tolerance.
		/// </summary>
		public static bool operator ==(Vector3 iA, Vector3 iB)
		{
			return iA.x == iB.x && iA.y == iB.y && iA.z == iB.z;
		}

		public static bool operator !=(Vector3 iA, Vector3 iB)
		{
			return !(iA == iB);
		}

		public override bool Equals(object iOther)
		{
			return iOther is Vector3 tOther && this == tOther;
		}

		public override int GetHashCode()
		{
			return x.GetHashCode() ^ y.GetHashCode() * 7 ^ z.GetHashCode() * 13;
		}

		public override string ToString()
		{
			return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")";
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static Quaternion identity { get { return new Quaternion { w = 1f }; } }

		/// <summary>Kept as the angles themselves: nothing in the stand-in rotates.</summary>
		public static Quaternion Euler(float iX, float iY, float iZ)
		{
			return new Quaternion { x = iX, y = iY, z = iZ, w = 1f };
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float iR, float iG, float iB, float iA)
		{
			r = iR;
			g = iG;
			b = iB;
			a = iA;
		}

		public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }

		/// <summary>
		/// Unlike Unity's Color.Lerp, which clamps iRate to 0..1, this version does not clamp
		/// iRate.
		/// </summary>
		public static Color Lerp(Color iFrom, Color iTo, float iRate)
		{
			return new Color(
				iFrom.r + (iTo.r - iFrom.r) * iRate,
				iFrom.g + (iTo.g - iFrom.g) * iRate,
				iFrom.b + (iTo.b - iFrom.b) * iRate,
				iFrom.a + (iTo.a - iFrom.a) * iRate);
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float iX, float iY, float iWidth, float iHeight)
		{
			x = iX;
			y = iY;
			width = iWidth;
			height = iHeight;
		}

		public bool Contains(Vector2 iPoint)
		{
			return iPoint.x >= x && iPoint.x < x + width && iPoint.y >= y && iPoint.y < y + height;
		}
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;

		public Bounds(Vector3 iCenter, Vector3 iSize)
		{
			center = iCenter;
			size = iSize;
		}

		public Vector3 max { get { return center + size * 0.5f; } }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 iOrigin, Vector3 iDirection)
		{
			origin = iOrigin;
			direction = iDirection;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;

		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	public static class Mathf
	{
		public static float Max(float iA, float iB)
		{
			return iA > iB ? iA : iB;
		}

		public static float Min(float iA, float iB)
		{
			return iA < iB ? iA : iB;
		}

		public static int Clamp(int iValue, int iMin, int iMax)
		{
			return iValue < iMin ? iMin : (iValue > iMax ? iMax : iValue);
		}

		public static float Clamp(float iValue, float iMin, float iMax)
		{
			return iValue < iMin ? iMin : (iValue > iMax ? iMax : iValue);
		}

		/// <summary>
		/// A negative iTime gives a negative result here, because C# % keeps the sign; Unity wraps
		/// the time into 0..2*iLength first.
		/// </summary>
		public static float PingPong(float iTime, float iLength)
		{
			float tCycle = iTime % (iLength * 2f);
			return tCycle <= iLength ? tCycle : iLength * 2f - tCycle;
		}
	}

	public static class Random
	{
		internal static System.Random sRandom = new System.Random(0);

		/// <summary>An int from iMin up to, but not including, iMax.</summary>
		public static int Range(int iMin, int iMax)
		{
			return iMax <= iMin ? iMin : sRandom.Next(iMin, iMax);
		}

		public static float Range(float iMin, float iMax)
		{
			return iMin + (float)sRandom.NextDouble() * (iMax - iMin);
		}
	}
}
