/*
 * Runs a roulette round: pressing Space with a valid colour typed in the GUI text field takes 5
 * from the shared moneyScript.money and starts a spin lasting a random 4 to 6 seconds. Every tenth
 * of a second the wheel moves one of 37 spots, and when the time runs out a matching bet is paid.
 */
using System;
using UnityEngine;

public class rouletteScript : MonoBehaviour
{
	public bool spinning;
	public float timeSpinning;
	public float secondSpinning;
	public float interval;
	public string playerInput;
	private string playerBet;
	public bool correctInput = true;
	private int rouletteSpot = 1;
	private string currentSpot = "green";
	private void Start()
	{
		// Seeds Unity's random generator from the clock, so spin lengths differ between runs.
		UnityEngine.Random.seed = (int)DateTime.Now.Ticks;
	}
	private void Update()
	{
		if (Input.GetKeyDown("space") && !this.spinning)
		{
			if (this.playerInput == "red" || this.playerInput == "black" || this.playerInput == "green")
			{
				moneyScript.money -= 5;
				// The bet is copied here, so editing the text field during a spin doesn't change
				// it.
				this.playerBet = this.playerInput;
				this.spinning = true;
				this.interval = UnityEngine.Random.Range(4f, 6f);
			}
			else
			{
				this.correctInput = false;
			}
		}
		if (this.spinning)
		{
			this.timeSpinning += Time.deltaTime;
			this.secondSpinning += Time.deltaTime;
			if (this.secondSpinning >= 0.1f)
			{
				this.rouletteSpot++;
				// Spots run from 1 to 37, and 38 wraps back to 1 (37 → 38 → 1), which is green.
				if (this.rouletteSpot == 38)
				{
					this.rouletteSpot = 1;
				}
				if (this.rouletteSpot == 1)
				{
					this.currentSpot = "green";
				}
				else if (this.rouletteSpot % 2 == 0)
				{
					this.currentSpot = "red";
				}
				else if (this.rouletteSpot % 2 == 1)
				{
					this.currentSpot = "black";
				}
				// 360 / 37 ≈ 9.72973 degrees, so 37 steps make one full turn and the graphic stays
				// in line with rouletteSpot.
				transform.Rotate(Vector3.forward, 9.72973f);
				this.secondSpinning = 0f;
			}
			if (this.timeSpinning >= this.interval && this.spinning)
			{
				Debug.Log(this.currentSpot);
				this.spinning = false;
				this.timeSpinning = 0f;
				this.interval = 0f;
				this.correctInput = true;
				if (this.currentSpot == this.playerBet)
				{
					Debug.Log("You Win!");
					// The payout includes the 5 stake, so a red or black win nets +5 and a green
					// win nets +60.
					if (this.playerBet == "black" || this.playerBet == "red")
					{
						moneyScript.money += 10;
					}
					else if (this.playerBet == "green")
					{
						moneyScript.money += 65;
					}
				}
			}
		}
		if (Input.GetKeyDown("backspace") && !this.spinning)
		{
			Application.LoadLevel(3);
		}
	}
	private void OnGUI()
	{
		GUI.Label(new Rect(10f, 70f, 300f, 20f), "Press Space to play [Cost: 5] or Backspace to return to casino.");
		GUI.Label(new Rect(10f, 10f, 300f, 20f), "Enter 'black' (2X $), 'red' (2X $), or 'green' (12X $):");
		GUI.Label(new Rect(10f, 30f, 100f, 20f), "Money: " + moneyScript.money.ToString());
		this.playerInput = GUI.TextField(new Rect(305f, 10f, 40f, 20f), this.playerInput, 5);
		if (!this.spinning && !this.correctInput)
		{
			GUI.Label(new Rect(305f, 30f, 480f, 20f), "Incorrect input!");
		}
	}
}
