// Stand-in for the Unity engine (UnityEngine): not Unity, a plain replacement that lets the game's
// scripts run here. Vectors, rotations, planes and numbers.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y) : this(x, y, 0) {
		}

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static float Distance(Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance(current, target);
			if (distance <= maxDistanceDelta || distance == 0) {
				return target;
			}
			return current + (target - current) / distance * maxDistanceDelta;
		}

		public override string ToString() {
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	/// <summary>Holds its rotation as Euler angles, which is all the game uses.</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public static class Mathf {
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static float Atan2(float y, float x) {
			return (float)Math.Atan2(y, x);
		}

		public static float Clamp(float value, float min, float max) {
			return Math.Min(Math.Max(value, min), max);
		}
	}

	public static class Random {
		static System.Random source = new System.Random();

		public static int Range(int min, int max) {
			return source.Next(min, max);
		}

		public static float Range(float min, float max) {
			// Here max is never returned, because NextDouble stays below 1, while Unity's float
			// Range can return max.
			return min + (float)source.NextDouble() * (max - min);
		}
	}

	public struct Plane {
		public Vector3 normal;
		public float distance;

		public Plane(Vector3 inNormal, Vector3 inPoint) {
			// The normal is kept as given, while Unity normalizes it. Distances here are true
			// lengths only for unit normals, as all six in CalculateFrustumPlanes are.
			normal = inNormal;
			distance = -(inNormal.x * inPoint.x + inNormal.y * inPoint.y + inNormal.z * inPoint.z);
		}

		public float GetDistanceToPoint(Vector3 point) {
			return normal.x * point.x + normal.y * point.y + normal.z * point.z + distance;
		}
	}

	public struct Bounds {
		public Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}

		public Vector3 extents { get { return size * 0.5f; } }
	}

	public static class GeometryUtility {
		/// <summary>The six planes of an orthographic camera's box, their normals pointing in.</summary>
		public static Plane[] CalculateFrustumPlanes(Camera camera) {
			// The box is centred on the camera's position, looks along +z and ignores the camera's
			// rotation, while Unity builds the planes from the camera's view and projection.
			Vector3 at = camera.transform.position;
			float height = camera.orthographicSize, width = camera.halfWidth;
			return new Plane[] {
				new Plane(new Vector3(1, 0, 0), at + new Vector3(-width, 0, 0)),
				new Plane(new Vector3(-1, 0, 0), at + new Vector3(width, 0, 0)),
				new Plane(new Vector3(0, 1, 0), at + new Vector3(0, -height, 0)),
				new Plane(new Vector3(0, -1, 0), at + new Vector3(0, height, 0)),
				new Plane(new Vector3(0, 0, 1), at + new Vector3(0, 0, camera.nearClipPlane)),
				new Plane(new Vector3(0, 0, -1), at + new Vector3(0, 0, camera.farClipPlane))
			};
		}

		/// <summary>True unless the box lies wholly behind one of the planes.</summary>
		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds) {
			Vector3 e = bounds.extents;
			foreach (Plane plane in planes) {
				Vector3 farthest = bounds.center + new Vector3(Math.Sign(plane.normal.x) * e.x, Math.Sign(plane.normal.y) * e.y, Math.Sign(plane.normal.z) * e.z);
				if (plane.GetDistanceToPoint(farthest) < 0) {
					return false;
				}
			}
			return true;
		}
	}
}
