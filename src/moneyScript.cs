using UnityEngine;


//a public static int that keeps track of the player's money even when teleporting between scenes
public class moneyScript {
	/// <summary>
	/// Static, so the balance carries over between scene loads; it starts at 100 once per run.
	/// </summary>
	public static int money = 100;
}
