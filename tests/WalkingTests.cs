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
}
