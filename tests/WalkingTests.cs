using UnityEngine;
using Xunit;

public class WalkingTests : GameTest {
	[Fact]
	public void GameOverLoadsTheAlleyOnSpaceAndNotBefore() {
		Engine.Load(7);
		Frames(10);
		Assert.Equal(7, Engine.level);
		Press(KeyCode.Space);
		Assert.Equal(0, Engine.level);
	}

	[Fact]
	public void CasinoWalksAndSpaceLoadsTheTouchedMachine() {
		Engine.Load(3);
		Animator walk = GameObject.Find("Player").GetComponent<Animator>();
		Press(KeyCode.UpArrow);
		// With the frame run by Press, the player walks 64 frames in all and must end at y 2.
		Frames(63);
		Assert.Equal(2f, GameObject.Find("Player").transform.position.y);
		Assert.Equal("Walk_North", walk.state.name);
		Engine.Release(KeyCode.UpArrow);
		Engine.Frame();
		// One frame after the key is released, the walk animator must be disabled.
		Assert.False(walk.enabled);

		foreach ((string machine, int level) in new[] { ("slotMachine", 4), ("diceTable", 5), ("rouletteWheel", 6) }) {
			Engine.Load(3);
			Engine.Touch(GameObject.Find("Player"), GameObject.Find(machine));
			Frames(5);
			Assert.Equal(3, Engine.level);
			Press(KeyCode.Space);
			Assert.Equal(level, Engine.level);
		}

		Engine.Load(3);
		Engine.Touch(GameObject.Find("Player"), GameObject.Find("slotMachine"));
		// Part ends the touch before Space is pressed, so the level stays at 3.
		Engine.Part(GameObject.Find("Player"), GameObject.Find("slotMachine"));
		Press(KeyCode.Space);
		Assert.Equal(3, Engine.level);
		Engine.Touch(GameObject.Find("Player"), GameObject.Find("alleyDoor"));
		Engine.Frame();
		Assert.Equal(0, Engine.level);
	}

	[Fact]
	public void AlleyWalkersComeFromResourcesAndATouchLoadsTheirBattle() {
		foreach ((string prefab, int level) in new[] { ("flan", 1), ("link", 2) }) {
			Engine.Load(0);
			GameObject walker = null;
			// Walkers appear over time, so this waits up to 3840 frames for an object whose name
			// starts with the prefab name.
			Assert.True(RunUntil(() => (walker = Engine.objects.Find(o => o.name.StartsWith(prefab))) != null));
			Assert.EndsWith("(Clone)", walker.name);
			// A walker whose name contains "Left" starts at x 18; any other starts at x -18.
			Assert.Equal(walker.name.Contains("Left") ? 18f : -18f, walker.transform.position.x);
			Assert.InRange(walker.transform.position.y, -0.5f, 3f);
			Engine.Trigger(GameObject.Find("Player"), walker);
			Engine.Frame();
			Assert.Equal(level, Engine.level);
		}
		Engine.Load(0);
		Engine.Trigger(GameObject.Find("Player"), GameObject.Find("Door"));
		Engine.Frame();
		Assert.Equal(3, Engine.level);
	}
}
