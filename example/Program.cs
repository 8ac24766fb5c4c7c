/*
 * Runs the game from the console: registers the layouts, then loads the level given as the first
 * argument, or level 0 if there is none. It reads commands until end of input or until the game
 * quits, skipping blank lines and lines starting with #. Each accepted command sets input, typed
 * text or a collision and then runs frames. After each frame it prints the frame's happenings, and
 * prints the labels only when they change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's host: loads a level, reads a player's input a command a line, runs the frames and
/// prints what the game shows, a happening a line behind the frame number.
/// </summary>
public static class Program {
	/// <summary>
	/// Only these names work with press and release; any other name falls through to the error
	/// message.
	/// </summary>
	static readonly Dictionary<string, KeyCode> keys = new Dictionary<string, KeyCode> {
		["space"] = KeyCode.Space,
		["backspace"] = KeyCode.Backspace,
		["escape"] = KeyCode.Escape,
		["z"] = KeyCode.Z,
		["left"] = KeyCode.LeftArrow,
		["right"] = KeyCode.RightArrow,
		["up"] = KeyCode.UpArrow,
		["down"] = KeyCode.DownArrow,
	};
	/// <summary>
	/// The last label line printed, so an unchanged GUI prints nothing.
	/// </summary>
	static string shown = "";

	public static void Main(string[] args) {
		Layouts.Register();
		Engine.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
		Print();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0 && !words[0].StartsWith("#")) {
				Run(words);
			}
		}
	}

	static void Run(string[] words) {
		// The objects are looked up before the switch. A missing name gives null, and the guarded
		// case then fails and falls to default.
		GameObject a = words.Length > 1 ? GameObject.Find(words[1]) : null;
		GameObject b = words.Length > 2 ? GameObject.Find(words[2]) : null;
		int frames = 1;
		switch (words[0]) {
		case "press" when words.Length > 1 && keys.ContainsKey(words[1]):
			Engine.Press(keys[words[1]]);
			break;
		case "release" when words.Length > 1 && keys.ContainsKey(words[1]):
			Engine.Release(keys[words[1]]);
			break;
		case "type":
			Engine.typed = string.Join(" ", words.Skip(1));
			break;
		// "wait 10" runs ten frames. If the number does not parse, the case fails and the command
		// is reported as unknown.
		case "wait" when words.Length > 1 && int.TryParse(words[1], out frames):
			break;
		case "touch" when a != null && b != null:
			Engine.Touch(a, b);
			break;
		case "part" when a != null && b != null:
			Engine.Part(a, b);
			break;
		case "trigger" when a != null && b != null:
			Engine.Trigger(a, b);
			break;
		case "event" when a != null && words.Length > 2:
			Engine.Send(a, words[2]);
			break;
		case "show" when a != null:
			Show(a);
			// Show and unknown commands return early, so they run no frame.
			return;
		default:
			Console.WriteLine("can't do \"" + string.Join(" ", words) + "\": no such command, key or object");
			return;
		}
		for (int i = 0; i < frames && !Engine.quit; i++) {
			Engine.Frame();
			Print();
		}
	}

	static void Print() {
		foreach (string happening in Engine.happenings) {
			// Each happening is stamped with the current frame and then cleared, so it prints only
			// once.
			Console.WriteLine(Engine.frame + ": " + happening);
		}
		Engine.happenings.Clear();
		string labels = string.Join(" | ", Engine.labels);
		if (labels != shown) {
			shown = labels;
			Console.WriteLine(Engine.frame + ": shows " + labels);
		}
	}

	static void Show(GameObject gameObject) {
		Animator animator = gameObject.GetComponent<Animator>();
		// Lists the float parameters before the integer ones as name=value. A missing component
		// prints as an empty value.
		string parameters = animator == null ? "" : string.Join(" ", animator.floats.Select(p => p.Key + "=" + p.Value).Concat(animator.ints.Select(p => p.Key + "=" + p.Value)));
		Console.WriteLine(gameObject.name + ": position " + gameObject.transform.position + " scale " + gameObject.transform.localScale
			+ " sprite " + gameObject.GetComponent<SpriteRenderer>()?.sprite?.name
			+ " state " + animator?.state?.name + " " + parameters
			+ " emission " + gameObject.GetComponent<ParticleSystem>()?.emissionRate);
	}
}
