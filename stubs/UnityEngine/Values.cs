// A stand-in for the Unity engine, which can't be had here: the values and static helpers that the
// scripts in src/ call.
using System.Globalization;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal static float Distance (Vector3 a, Vector3 b) {
			float dx = b.x - a.x, dy = b.y - a.y, dz = b.z - a.z;
			return (float)System.Math.Sqrt(dx * dx + dy * dy + dz * dz);
		}

		/// <summary>Steps from current toward target by at most maxDistanceDelta, landing on target when within it.</summary>
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance(current, target);
			if (distance <= maxDistanceDelta || distance == 0)
				return target;
			float step = maxDistanceDelta / distance;
			return new Vector3(current.x + (target.x - current.x) * step, current.y + (target.y - current.y) * step, current.z + (target.z - current.z) * step);
		}

		/// <summary>Equal within a tiny distance, so float noise does not tell two places apart.</summary>
		public static bool operator == (Vector3 a, Vector3 b) { return Distance(a, b) < 1e-5f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode () { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }

		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	/// <summary>Holds the Euler angles it was made from; nothing here renders a rotation.</summary>
	public struct Quaternion {
		public Vector3 eulerAngles { get; private set; }

		public static Quaternion Euler (Vector3 euler) {
			return new Quaternion { eulerAngles = euler };
		}
	}

	public static class Random {
		private static readonly System.Random generator = new System.Random();

		public static float Range (float min, float max) {
			return min + (float)generator.NextDouble() * (max - min);
		}

		/// <summary>The maximum is excluded.</summary>
		public static int Range (int min, int max) {
			return min < max ? generator.Next(min, max) : min;
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public static class Debug {
		public static void Log (object message) {
			System.Console.WriteLine(message);
		}
	}
}
