using System;
using UnityEngine;
using Xunit;

// The engine and moneyScript.money are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the scripts in the example's level layouts through the engine's stand-in, a frame at a time.
/// </summary>
public abstract class GameTest {
	protected GameTest() {
		Layouts.Register();
		moneyScript.money = 100;
		Engine.happenings.Clear();
	}

	protected static void Frames(int count) {
		for (int i = 0; i < count; i++) {
			Engine.Frame();
		}
	}

	protected static void Press(KeyCode key) {
		Engine.Press(key);
		Engine.Frame();
	}

	protected static void Type(string text) {
		Engine.typed = text;
		Engine.Frame();
	}

	/// <summary>Runs frames until done, a minute at most; tells whether it got there.</summary>
	protected static bool RunUntil(Func<bool> done) {
		for (int i = 0; i < 64 * 60 && !done(); i++) {
			Engine.Frame();
		}
		return done();
	}
}
