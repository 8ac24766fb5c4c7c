// A plain stand-in for the Unity engine, written from what src/ calls: the keys that the host says
// went down, are held or came up in this frame.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode {
		Backspace,
		Space,
		Escape,
		Z,
		UpArrow,
		DownArrow,
		RightArrow,
		LeftArrow,
	}

	public static class Input {
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) {
			return down.Contains(key);
		}

		/// <summary>By the key's name, such as "space" or "backspace".</summary>
		public static bool GetKeyDown(string name) {
			return Enum.TryParse(name, true, out KeyCode key) && down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key) {
			return up.Contains(key);
		}

		/// <summary>-1, 0 or 1 from the held arrow keys.</summary>
		public static float GetAxis(string axisName) {
			return axisName == "Horizontal" ? Axis(KeyCode.LeftArrow, KeyCode.RightArrow) : Axis(KeyCode.DownArrow, KeyCode.UpArrow);
		}

		static float Axis(KeyCode negative, KeyCode positive) {
			return (held.Contains(positive) ? 1 : 0) - (held.Contains(negative) ? 1 : 0);
		}
	}
}
