/*
 * Tests for the slot machine (level 4), dice (level 5) and roulette (level 6). Each bet takes 5
 * from 100, and the tests work out the expected payout from the sprites or the logged result.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GamblingTests : GameTest {
	[Fact]
	public void SlotsTakeFiveAndPayByWhatTheWheelsShow() {
		Engine.Load(4);
		slotController[] wheels = new[] { 1, 2, 3 }.Select(i => GameObject.Find("slotWheel_" + i).GetComponent<slotController>()).ToArray();
		Press(KeyCode.Space);
		Assert.Equal(95, moneyScript.money);
		Assert.True(RunUntil(() => !wheels[2].spinning));
		// One more frame after the third wheel stops, before the payout is checked.
		Engine.Frame();

		// The symbol on each wheel: 0 cherry, 4 grape, 8 paw, 12 watermelon, 16 orange.
		string[] shown = wheels.Select(w => w.GetComponent<SpriteRenderer>().sprite.name.Split('_')[1]).ToArray();
		Assert.All(shown, symbol => Assert.Contains(symbol, new[] { "0", "4", "8", "12", "16" }));
		bool Three(string symbol) => shown.All(s => s == symbol);
		bool FirstTwo(string symbol) => shown[0] == symbol && shown[1] == symbol;
		// For example, 8, 8 and 12 match FirstTwo("8") and pay 40, which gives 135.
		int pay = Three("8") ? 160 : Three("4") ? 80 : Three("0") || FirstTwo("4") || FirstTwo("8") ? 40
			: Three("16") || FirstTwo("0") ? 20 : Three("12") || FirstTwo("16") || shown[0] == "8" ? 10 : 0;
		Assert.Equal(95 + pay, moneyScript.money);
		Assert.Equal(pay == 0, Engine.happenings.Contains("log: You suck!"));
	}

	[Fact]
	public void DiceStopOnTheirChosenFacesAndPayASumOrAParity() {
		Engine.Load(5);
		diceController table = GameObject.Find("diceTable").GetComponent<diceController>();
		foreach (string guess in new[] { "even", "7" }) {
			moneyScript.money = 100;
			Type(guess);
			Press(KeyCode.Space);
			Assert.Equal(95, moneyScript.money);
			// The bet stands though the field changes while the dice roll.
			Type("odd");
			Assert.True(RunUntil(() => table.ready));
			Sprite face1 = GameObject.Find("dice_0").GetComponent<SpriteRenderer>().sprite;
			Sprite face2 = GameObject.Find("dice_1").GetComponent<SpriteRenderer>().sprite;
			Assert.Same(table.diceFace1, face1);
			Assert.Same(table.diceFace2, face2);
			// Adds one pip per die to the sprite indexes: dice_2 and dice_3 give 3 + 4 = 7, which
			// pays 65 on a bet of "7".
			int sum = int.Parse(face1.name.Split('_')[1]) + int.Parse(face2.name.Split('_')[1]) + 2;
			int pay = guess == "even" ? (sum % 2 == 0 ? 10 : 0) : (sum == 7 ? 65 : 0);
			Assert.Equal(95 + pay, moneyScript.money);
		}
	}

	[Fact]
	public void RouletteTurnsAndPaysTheColourItEndsOn() {
		Engine.Load(6);
		rouletteScript wheel = GameObject.Find("rouletteWheel").GetComponent<rouletteScript>();
		Type("red");
		// A seed that ends on black, so the bet stands though the field changes while the wheel turns.
		UnityEngine.Random.seed = 1;
		Press(KeyCode.Space);
		Assert.Equal(95, moneyScript.money);
		int start = Engine.frame;
		Type("black");
		Assert.True(RunUntil(() => !wheel.spinning));
		// The spin lasts 4 to 6 seconds, with one frame of slack.
		Assert.InRange(Engine.frame - start, 4 * 64 - 1, 6 * 64);
		string spot = Engine.happenings.Last(h => h == "log: red" || h == "log: black" || h == "log: green");
		// A red result returns the 5 staked plus 5 more, which gives 105.
		Assert.Equal(spot == "log: red" ? 105 : 95, moneyScript.money);
	}

	[Fact]
	public void WrongInputTakesNothingAndBackspaceWaitsForTheRound() {
		foreach (int level in new[] { 5, 6 }) {
			Engine.Load(level);
			Type("blue");
			Press(KeyCode.Space);
			Assert.Equal(100, moneyScript.money);
			Assert.Contains("Incorrect input!", Engine.labels);
		}
		// The slots take no typed bet. In each game, Backspace is ignored while the round runs and
		// returns to the casino, level 3, once it is over.
		foreach ((int level, string bet) in new[] { (4, null), (5, "odd"), (6, "black") }) {
			Engine.Load(level);
			Type(bet);
			Press(KeyCode.Space);
			Press(KeyCode.Backspace);
			Assert.Equal(level, Engine.level);
			Frames(64 * 10);
			Press(KeyCode.Backspace);
			Assert.Equal(3, Engine.level);
		}
	}
}
