// A stand-in for the Unity engine, which can't be had here: the keyboard as the scripts in src/ read
// it. Engine.Hold sets the keys held from the next frame on.
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode {
		None,
		Space,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow
	}

	public static class Input {
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
		private static HashSet<KeyCode> now = new HashSet<KeyCode>();
		private static HashSet<KeyCode> before = new HashSet<KeyCode>();

		internal static void NextFrame () {
			before = now;
			now = new HashSet<KeyCode>(held);
		}

		public static bool GetKey (KeyCode key) { return now.Contains(key); }
		public static bool GetKeyDown (KeyCode key) { return now.Contains(key) && !before.Contains(key); }
		public static bool GetKeyUp (KeyCode key) { return before.Contains(key) && !now.Contains(key); }

		private static float Axis (KeyCode positive, KeyCode positiveLetter, KeyCode negative, KeyCode negativeLetter) {
			return (GetKey(positive) || GetKey(positiveLetter) ? 1 : 0) - (GetKey(negative) || GetKey(negativeLetter) ? 1 : 0);
		}

		public static float GetAxisRaw (string axisName) {
			switch (axisName) {
			case "Horizontal": return Axis(KeyCode.RightArrow, KeyCode.D, KeyCode.LeftArrow, KeyCode.A);
			case "Vertical": return Axis(KeyCode.UpArrow, KeyCode.W, KeyCode.DownArrow, KeyCode.S);
			default: throw new System.ArgumentException("Input axis " + axisName + " is not set up");
			}
		}

		/// <summary>No smoothing: the same as GetAxisRaw.</summary>
		public static float GetAxis (string axisName) {
			return GetAxisRaw(axisName);
		}
	}
}
