using UnityEngine;

//handles dice displaying and outcome for dice scene

/// <summary>
/// Betting on the sum or parity of two dice; the faces are chosen before the roll animation
/// starts.
/// </summary>
public class diceController : MonoBehaviour {
	//variables needed with default set
	public Sprite diceFace1;
	public Sprite diceFace2;

	public Animator diceAnimator1;
	public Animator diceAnimator2;

	public Sprite[] diceSprites;

	//input from player as a string so it's easier to add options
	public string playerInput;

	//info on input
	public bool guessIsInt = false;

	public bool guessIsString = false;

	public GameObject dice0;
	public GameObject dice1;

	//dice roll results and guess randoms
	private int roll1;
	private int roll2;
	private int result;
	private int guess;
	//the odd or even bet as placed, kept while the dice roll
	private string playerBet;

	//how long to roll for
	private float rollTime;

	//how long has been rolling
	private float timeRolling;

	//bool for when to run code
	public bool ready = true;

	//bools for when each die is ready to display their result
	public bool d1Ready = true;
	public bool d2Ready = true;

	//tells if the player is guessing the correct way, resets when done rolling
	private int correctInput = 1;

	// Use this for initialization
	void Start () {
		//seed radndomizer and load all the dice sprites
		diceSprites = Resources.LoadAll<Sprite>("dice");

		// Reseeds from the clock each time the scene loads.
		Random.seed = (int)System.DateTime.Now.Ticks;

		// Needs objects named dice_0 and dice_1, or Start throws.
		dice0 = GameObject.Find ("dice_0");
		dice1 = GameObject.Find ("dice_1");

		diceAnimator1 = dice0.GetComponent<Animator> ();
		diceAnimator2 = dice1.GetComponent<Animator> ();

		timeRolling = 0;
		
		//start the dice rolling
		diceAnimator1.StartPlayback ();
		diceAnimator2.StartPlayback ();
	}
	
	// Update is called once per frame
	void Update () {
		//check if space and checks to avoid player input bugs
		if (Input.GetKeyDown ("space") && ready) {
			// 0 marks an invalid entry until a check below sets 2; OnGUI shows the error while the
			// state is 0.
			correctInput = 0;
			//try to see if the player put in anything, if it's a valid int then use it
			if(int.TryParse(playerInput, out guess)){
				//can change the upper and lower bounds
				if(guess < 13 && guess >= 2){
					//bool to set the correct input variable
					correctInput = 2;
					//marks that the guess is a int
					guessIsInt = true;
				}
			}
			//if guess is a valid string, use it
			else if(playerInput=="odd" || playerInput == "even"){
				correctInput = 2;
				guessIsString=true; 
				playerBet = playerInput;
			}
			//if something did get guessed, continue running and reset/randomize all the things needed to run
			if(correctInput==2){
				//spend money, set readys to be false and generate randoms
				moneyScript.money -= 5;
				ready = false;
				d1Ready = false;
				d2Ready = false;
				// Values 0 to 5 index the sprites; the sum adds 1 to each, giving 2 to 12.
				roll1 = Random.Range (0, 6);
				roll2 = Random.Range (0, 6);
				rollTime = Random.Range (3.0f, 6.0f);
				
				diceAnimator1.StopPlayback ();
				diceAnimator2.StopPlayback ();
				//use the random generated variables to get the result of roll
				for(int i = 0; i<6; i++){
					if(roll1==i){
						diceFace1 = diceSprites[i];
					}
					if(roll2==i){
						diceFace2 = diceSprites[i];
					}
				}
			}
		}
		//This snippet of code makes the game return to the casino when the backspace is hit
		if (Input.GetKeyDown ("backspace") && ready) {
			Application.LoadLevel(3);
		}

		//checks if the dice are rolling
		if(!ready){

			timeRolling += Time.deltaTime;
			//default prints
			if(timeRolling>=rollTime){
			
			Debug.Log (diceFace1.name);
			Debug.Log (diceFace2.name);

			//both dice setactive once the value reaches rolltime
			
			if(dice0.GetComponent<SpriteRenderer>().sprite == diceFace1){
				diceAnimator1.StartPlayback();
				d1Ready = true;
			}

			if(dice1.GetComponent<SpriteRenderer>().sprite == diceFace2){
				diceAnimator2.StartPlayback();
				d2Ready = true;
			}
				//checks if both dice are done rolling
			if(d1Ready && d2Ready){
				//add results
				result = roll1 + 1 + roll2 + 1;
				//if guess is int, compare
				if(guessIsInt){
					if(result==guess){
						Debug.Log("You win!");
						// An exact number pays 65 against a 5 bet.
						moneyScript.money += 65;
					}
					else{
						Debug.Log ("You lose!");
					}
				}
				//if guess is str, compare
				else if(guessIsString){
					if(playerBet == "odd" && result % 2==1){
						Debug.Log("You win!");
						moneyScript.money+=10;
					}
					else if(playerBet == "even" && result % 2==0){
						Debug.Log("You win!");
						moneyScript.money+=10;
					}
					else{
						Debug.Log("You lose!");
					}
				}
				//reset
				timeRolling = 0;
				rollTime = 0;
				correctInput = 1;
				guessIsInt = false;
				guessIsString = false;

				ready = true;
			}
		}
		}
	}
	
	//if player is missing displays, reminder diaplays
	//if player has a incorrect input, incorrect input displays
	//default goal
	void OnGUI() {
		GUI.Label(new Rect(10, 70, 500, 20), "Press Space to play [Cost: 5] or Backspace to return to casino.");
		GUI.Label (new Rect (10, 10, 500, 20), "Enter 'odd' (2X $), 'even' (2X $), or a numer you think the result will add up to (12X $):");
		GUI.Label(new Rect(10, 30, 100, 20), "Money: " + moneyScript.money.ToString());
		// The field allows up to 4 characters, enough for "even".
		playerInput = GUI.TextField (new Rect (505, 10, 40, 20), playerInput, 4);
		if(ready && correctInput==0){
			GUI.Label (new Rect (505, 30, 480, 20), "Incorrect input!");
		}
	}
}
