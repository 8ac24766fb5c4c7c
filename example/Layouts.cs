/*
 * Builds each level's objects and the prefab assets the game code loads, so that the host and the
 * tests can run the levels without scene files. Register maps each level index to a layout action
 * and each asset path to objects. Engine.Load later calls the layout for the index it is given.
 * Every layout creates its objects through Place, which also puts them on the engine's object
 * list. Battle gives the player and the enemy animators with states, triggers and parameters, and
 * Spinning gives slot wheels and dice a sprite clip to step through.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The level layouts that the engine's scene files would hold, and the assets under Resources.
/// Numbers given to animator parameters are the controllers' defaults.
/// </summary>
public static class Layouts {
	// Blank placeholders for the slot wheels' and the dice's art.
	static readonly Sprite[] wheelSprites = Sprites("slotWheelSpriteSheet_", 20);
	/// <summary>
	/// Names run dice_0 to dice_5, so each name ends in the face index; the tests add one to it to
	/// get the pips.
	/// </summary>
	static readonly Sprite[] diceSprites = Sprites("dice_", 6);

	/// <summary>
	/// Must run before Engine.Load, which looks up the stored layout by index; registering an index
	/// or path again replaces the earlier entry.
	/// </summary>
	public static void Register() {
		Engine.AddLevel(0, Alley);
		// Battle is wrapped in a lambda, so each load of levels 1 and 2 gets a new enemy behaviour
		// instead of reusing one.
		Engine.AddLevel(1, () => Battle("Flandre", new Flandre()));
		Engine.AddLevel(2, () => Battle("Link", new linkStates()));
		Engine.AddLevel(3, Casino);
		Engine.AddLevel(4, Slots);
		Engine.AddLevel(5, Dice);
		Engine.AddLevel(6, () => Place("rouletteWheel").AddComponent<rouletteScript>());
		Engine.AddLevel(7, () => Place("gameOver").AddComponent<GameOverScreen>());
		// Prefabs are created but never passed to Engine.Add, so they stay out of the level and
		// GameObject.Find never sees them; they only enter a level through Instantiate, which
		// copies them.
		Engine.AddAsset("flanLeft", new GameObject("flanLeft") { tag = "Flandre" });
		Engine.AddAsset("flanRight", new GameObject("flanRight") { tag = "Flandre" });
		Engine.AddAsset("linkLeft", new GameObject("linkLeft") { tag = "Link" });
		Engine.AddAsset("linkRight", new GameObject("linkRight") { tag = "Link" });
		Engine.AddAsset("firepillar", FirePillar());
		// The params array makes all six dice sprites one entry under "dice".
		Engine.AddAsset("dice", diceSprites);
	}

	static void Alley() {
		Walker().AddComponent<allyTriggers>();
		Place("Door", "Door");
	}

	static void Casino() {
		Walker();
		Place("slotMachine", "slots");
		Place("diceTable", "dice");
		Place("rouletteWheel", "roulette");
		Place("alleyDoor", "alley");
		Place("wall", "casinoRoom");
		Place("counter", "counter");
	}

	/// <summary>
	/// The four walk states all have the tag "walk". No transitions are added, so the animator
	/// stays in Walk_South, the first state added and therefore its start state.
	/// </summary>
	static GameObject Walker() {
		GameObject player = Place("Player", "Player");
		player.AddComponent<PlayerController>();
		Animator animator = player.AddComponent<Animator>();
		foreach (string state in new[] { "Walk_South", "Walk_North", "Walk_East", "Walk_West" }) {
			animator.AddState(state, "walk");
		}
		return player;
	}

	/// <summary>
	/// Order matters: idle is added first, so it is the start state, and attack (after 0.25 s) and
	/// hurt (after 0.5 s) fall back to it. Each trigger maps to a state; for example, setting
	/// "left" enters walk.
	/// </summary>
	static void Battle(string enemyName, StateMachineBehaviour enemyStates) {
		GameObject player = Place("Player", "Player");
		player.AddComponent<Controls>();
		player.AddComponent<ParticleSystem>();
		Animator animator = player.AddComponent<Animator>();
		animator.AddState("idle", "idle");
		animator.AddState("walk", "walk");
		animator.AddState("attack", "attack", 0.25f);
		animator.AddState("hurt", "hurt", 0.5f);
		animator.AddTransition("walk", "left", "right", "up", "down");
		animator.AddTransition("idle", "stop");
		animator.AddTransition("attack", "attack");
		animator.AddTransition("hurt", "hit");
		animator.SetFloat("speed", 3);
		animator.SetInteger("HP", 5);
		// These values would already read as 0 through GetFloat; setting them puts them in the
		// floats dictionary, so Program.Show prints them.
		Zero(animator, "mercyTimer", "xvel", "yvel");
		animator.behaviours.Add(new playerstats());
		// The weapon is placed as its own level object, so GameObject.Find("weapon") works
		// although it is a child of the player.
		Place("weapon", "Untagged", player).AddComponent<playerweapon>();

		GameObject enemy = Place(enemyName, "Enemy");
		enemy.transform.position = new Vector3(4, 0);
		enemy.AddComponent<ParticleSystem>();
		enemy.AddComponent<createpillars>();
		animator = enemy.AddComponent<Animator>();
		animator.AddState("idle", "idle");
		animator.AddState("move", "move");
		animator.AddState("attack", "attack", 0.5f);
		// attack2 has the same "attack" tag as attack. On entering it, the animator sends the
		// doAttack2 event to the enemy's scripts.
		animator.AddState("attack2", "attack", 0.5f, "doAttack2");
		animator.AddState("hurt", "hurt", 0.5f);
		animator.AddTransition("move", "moveup", "movedown", "moveleft", "moveright");
		animator.AddTransition("idle", "stop");
		// The triggers "attack" and "attack1" both lead to the attack state.
		animator.AddTransition("attack", "attack", "attack1");
		animator.AddTransition("attack2", "attack2");
		animator.AddTransition("hurt", "damage");
		animator.SetInteger("HP", 3);
		animator.SetInteger("reward", 50);
		Zero(animator, "mercyTimer", "walktimer", "xvel", "yvel");
		animator.behaviours.Add(enemyStates);
		Place("claws", "Untagged", enemy).AddComponent<enemyHit>();
	}

	/// <summary>
	/// lifeTime is 2 seconds for the lifeTimer behaviour. Instantiate copies the floats and gives
	/// each clone a new behaviour of the same type.
	/// </summary>
	static GameObject FirePillar() {
		GameObject pillar = new GameObject("firepillar");
		pillar.AddComponent<enemyHit>();
		Animator animator = pillar.AddComponent<Animator>();
		animator.AddState("burn", "burn");
		animator.SetFloat("lifeTime", 2);
		animator.behaviours.Add(new lifeTimer());
		return pillar;
	}

	static void Slots() {
		GameObject machine = Place("slotMachine", "slots");
		machine.AddComponent<slotMachineController>();
		machine.AddComponent<AudioSource>();
		// The wheels are named slotWheel_1 to slotWheel_3 and each turns through all 20 wheel
		// sprites.
		for (int i = 1; i <= 3; i++) {
			Spinning(Place("slotWheel_" + i, "Untagged", machine), wheelSprites).AddComponent<slotController>();
		}
	}

	static void Dice() {
		Place("diceTable", "dice").AddComponent<diceController>();
		// The dice are not children of the table.
		Spinning(Place("dice_0"), diceSprites);
		Spinning(Place("dice_1"), diceSprites);
	}

	/// <summary>
	/// A SpriteRenderer and an animator whose clip shows the sprites in turn.
	/// </summary>
	static GameObject Spinning(GameObject gameObject, Sprite[] clip) {
		gameObject.AddComponent<SpriteRenderer>();
		// The animator has no states, so Begin only shows clip[0]. Each later step moves one
		// sprite on, wrapping round: on a 20-sprite clip, sprite 19 is followed by sprite 0.
		gameObject.AddComponent<Animator>().clip = clip;
		return gameObject;
	}

	/// <summary>
	/// A parent only adds this transform to the parent's child list, which FindChild searches;
	/// positions stay absolute. Children go on the engine's object list like any other object.
	/// </summary>
	static GameObject Place(string name, string tag = "Untagged", GameObject parent = null) {
		GameObject gameObject = new GameObject(name) { tag = tag };
		if (parent != null) {
			gameObject.transform.SetParent(parent.transform);
		}
		Engine.Add(gameObject);
		return gameObject;
	}

	static void Zero(Animator animator, params string[] parameters) {
		foreach (string parameter in parameters) {
			animator.SetFloat(parameter, 0);
		}
	}

	static Sprite[] Sprites(string prefix, int count) {
		return Enumerable.Range(0, count).Select(i => new Sprite { name = prefix + i }).ToArray();
	}
}
