/*
 * xUnit tests for battle levels 1 and 2. They load a level, drive keys and collisions through
 * Engine, and check the animators' states, HP, mercy timing, facing and the money paid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests : GameTest {
	[Fact]
	public void ArrowsWalkTheFighterZAttacksAndEscapeQuits() {
		Engine.Load(1);
		GameObject player = GameObject.Find("Player");
		Animator animator = player.GetComponent<Animator>();
		Press(KeyCode.LeftArrow);
		// 64 frames of 1/64 s make one second, so with speed 3 the fighter ends at x = -3.
		Frames(64);
		Assert.Equal(-1f, player.transform.localScale.x);
		Assert.Equal(-animator.GetFloat("speed"), player.transform.position.x);
		Engine.Release(KeyCode.LeftArrow);
		Engine.Frame();
		Assert.Equal("idle", animator.state.name);
		float x = player.transform.position.x;
		Frames(10);
		Assert.Equal(x, player.transform.position.x);
		Press(KeyCode.Z);
		Assert.Equal("attack", animator.state.name);
		Press(KeyCode.Escape);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void WeaponHitsTakeHpWithMercyAndTheKillingBlowPays() {
		Engine.Load(1);
		GameObject flandre = GameObject.Find("Flandre");
		Animator enemy = flandre.GetComponent<Animator>();
		int hp = enemy.GetInteger("HP");
		Engine.Trigger(GameObject.Find("weapon"), flandre);
		// The second hit lands within the mercy time, so HP drops by one only.
		Engine.Trigger(GameObject.Find("weapon"), flandre);
		Assert.Equal(hp - 1, enemy.GetInteger("HP"));
		Assert.Equal(3f, enemy.GetFloat("mercyTimer"));
		Assert.Equal(10f, flandre.GetComponent<ParticleSystem>().emissionRate);
		Assert.Contains("Flandre trigger damage", Engine.happenings);
		Frames(3 * 64);
		Assert.Equal(0f, flandre.GetComponent<ParticleSystem>().emissionRate);
		while (enemy.GetInteger("HP") > 1) {
			Engine.Trigger(GameObject.Find("weapon"), flandre);
			Frames(3 * 64);
		}
		// Money stands at 100 until the killing blow, which adds the reward of 50 set in the
		// layout.
		Assert.Equal(100, moneyScript.money);
		Engine.Trigger(GameObject.Find("weapon"), flandre);
		Assert.Equal(100 + enemy.GetInteger("reward"), moneyScript.money);
	}

	[Fact]
	public void EnemiesMoveOrAttackFromIdleAndPillarsEndThemselves() {
		// A fixed seed makes the enemy's random choices repeat from run to run.
		UnityEngine.Random.seed = 1;
		Engine.Load(1);
		GameObject flandre = GameObject.Find("Flandre");
		Animator enemy = flandre.GetComponent<Animator>();
		Vector3 start = flandre.transform.position;
		Engine.Frame();
		Assert.Contains(enemy.state.name, new[] { "move", "attack", "attack2" });

		// Instantiate names each clone after its prefab with "(Clone)" added.
		GameObject[] Pillars() => Engine.objects.Where(o => o.name == "firepillar(Clone)").ToArray();
		Assert.True(RunUntil(() => Pillars().Length > 0));
		GameObject[] pillars = Pillars();
		Assert.Equal(8, pillars.Length);
		Assert.Equal("attack2", enemy.state.name);
		Frames(3 * 64);
		// The pillars live for 2 seconds, so all of them are gone after 3 seconds.
		Assert.DoesNotContain(Engine.objects, pillars.Contains);
		Assert.NotEqual(start, flandre.transform.position);
	}

	[Fact]
	public void LinkFacesTheWayItWalks() {
		UnityEngine.Random.seed = 2;
		Engine.Load(2);
		GameObject link = GameObject.Find("Link");
		Animator enemy = link.GetComponent<Animator>();
		HashSet<int> facings = new HashSet<int>();
		for (int i = 0; i < 64 * 30; i++) {
			Engine.Frame();
			int way = Math.Sign(enemy.GetFloat("xvel"));
			if (enemy.state.name == "move" && way != 0) {
				Assert.Equal(way, Math.Sign(link.transform.localScale.x));
				facings.Add(way);
			}
		}
		Assert.Equal(2, facings.Count);
	}

	[Fact]
	public void EnemyHitsHurtThePlayerUntilTheMercyTimeEnds() {
		Engine.Load(1);
		GameObject player = GameObject.Find("Player");
		Animator animator = player.GetComponent<Animator>();
		Press(KeyCode.RightArrow);
		Engine.Trigger(GameObject.Find("claws"), player);
		Engine.Trigger(GameObject.Find("claws"), player);
		// HP goes from 5 to 4, because the second claw hit falls within the mercy time.
		Assert.Equal(4, animator.GetInteger("HP"));
		Assert.Equal(0f, animator.GetFloat("xvel"));
		Assert.Equal(10f, player.GetComponent<ParticleSystem>().emissionRate);
		Engine.Frame();
		Assert.Equal("hurt", animator.state.name);
		// One frame plus 190 frames makes 191 frames, and the emission is still 10; the next frame
		// is the 192nd, which is three seconds.
		Frames(3 * 64 - 2);
		Assert.Equal(10f, player.GetComponent<ParticleSystem>().emissionRate);
		Engine.Frame();
		Assert.Equal(0f, player.GetComponent<ParticleSystem>().emissionRate);
	}

	[Fact]
	public void DeathEventsLoadGameOverAndTheAlley() {
		Engine.Load(1);
		Engine.Send(GameObject.Find("Player"), "isDead");
		// A level load asked for takes effect at the end of the frame: game over (7) after the
		// player dies, the alley (0) after Link dies.
		Engine.Frame();
		Assert.Equal(7, Engine.level);
		Engine.Load(2);
		Engine.Send(GameObject.Find("Link"), "isDead");
		Engine.Frame();
		Assert.Equal(0, Engine.level);
	}
}
