// A plain stand-in for the Unity engine, written from what src/ calls: levels, the log, the GUI and
// the assets under Resources, all handed to the host through Engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Application {
		/// <summary>The level is replaced at the end of the frame.</summary>
		public static void LoadLevel(int index) {
			Engine.nextLevel = index;
		}

		public static void Quit() {
			Engine.quit = true;
			Engine.Happen("quit");
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Engine.Happen("log: " + message);
		}
	}

	public static class GUI {
		public static void Label(Rect position, string text) {
			Engine.labels.Add(text);
		}

		/// <summary>
		/// What the player typed into the field, cut to maxLength, else the text passed in.
		/// </summary>
		public static string TextField(Rect position, string text, int maxLength) {
			if (Engine.typed != null) {
				text = Engine.typed.Length > maxLength ? Engine.typed.Substring(0, maxLength) : Engine.typed;
				Engine.typed = null;
			}
			Engine.labels.Add("[" + text + "]");
			return text;
		}
	}

	public static class Resources {
		public static Object Load(string path) {
			return Engine.assets.GetValueOrDefault(path)?.FirstOrDefault();
		}

		/// <summary>The assets of that type under the path, in name order.</summary>
		public static T[] LoadAll<T>(string path) where T : Object {
			return Engine.assets.GetValueOrDefault(path, new Object[0]).OfType<T>().OrderBy(a => a.name, StringComparer.Ordinal).ToArray();
		}
	}
}
