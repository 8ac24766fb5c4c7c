using UnityEngine;

/// <summary>
/// Runs the three-wheel slot game: charges the bet, starts the spins and pays out by symbol
/// pattern.
/// </summary>
public class slotMachineController : MonoBehaviour {

	//variables to store the things the script instantiates in start()
	GameObject parentObject;
	GameObject slotWheel1;
	GameObject slotWheel2;
	GameObject slotWheel3;

	slotController s1Script;
	slotController s2Script;
	slotController s3Script;

	AudioSource audio;

	SpriteRenderer s1SpriteRenderer;
	SpriteRenderer s2SpriteRenderer;
	SpriteRenderer s3SpriteRenderer;

	//flag to stake sure multiple spins dont happen at once
	bool spinning;

	//variables to store random times for wheels
	float randomRange1;
	float randomRange2;
	float randomRange3;

	//variable to store what wheels got
	public string[] slotResults = new string[3];

	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource>();
		//randomizer seed
		Random.seed = (int)System.DateTime.Now.Ticks;

		//initializing variables
		parentObject = GameObject.Find ("slotMachine");

		// Needs a "slotMachine" object with these child names, or Start throws.
		slotWheel1 = parentObject.transform.FindChild ("slotWheel_1").gameObject;
		slotWheel2 = parentObject.transform.FindChild ("slotWheel_2").gameObject;
		slotWheel3 = parentObject.transform.FindChild ("slotWheel_3").gameObject;

		s1SpriteRenderer = slotWheel1.GetComponent<SpriteRenderer> ();
		s2SpriteRenderer = slotWheel2.GetComponent<SpriteRenderer> ();
		s3SpriteRenderer = slotWheel3.GetComponent<SpriteRenderer> ();

		s1Script = slotWheel1.GetComponent<slotController> ();
		s2Script = slotWheel2.GetComponent<slotController> ();
		s3Script = slotWheel3.GetComponent<slotController> ();
	}
	
	// Update is called once per frame
	void Update () {
		//do stuff once wheels stop spinning
		if (!s3Script.spinning && spinning) {
			spinning = false;
			//naming convernsion of sprites
			string watermelonSpriteName = "slotWheelSpriteSheet_12";
			string orangeSpriteName = "slotWheelSpriteSheet_16";
			string cherrySpriteName = "slotWheelSpriteSheet_0";
			string grapeSpriteName = "slotWheelSpriteSheet_4";
			string pawSpriteName = "slotWheelSpriteSheet_8";

			//getting names of the three results, naming convention covered
			string spriteName1 = s1SpriteRenderer.sprite.name; 
			string spriteName2 = s2SpriteRenderer.sprite.name;
			string spriteName3 = s3SpriteRenderer.sprite.name;

			//put them in an array
			string[] results = new[]{spriteName1, spriteName2, spriteName3};

			//if the results match, add money
			if(results[0]==pawSpriteName && results[1]==pawSpriteName && results[2]==pawSpriteName){
				moneyScript.money += 160;
			}
			else if (results [0] == grapeSpriteName && results [1] == grapeSpriteName && results [2] == grapeSpriteName) {
				moneyScript.money += 80;
			}
			else if((results[0]==cherrySpriteName && results[1]==cherrySpriteName && results[2]==cherrySpriteName) || (results[0]==grapeSpriteName && results[1]==grapeSpriteName || results[0]==pawSpriteName && results[1]==pawSpriteName)){
				moneyScript.money += 40;
			}
			else if((results[0]==orangeSpriteName && results[1]==orangeSpriteName && results[2]==orangeSpriteName) || results[0]==cherrySpriteName && results[1]==cherrySpriteName){
				moneyScript.money += 20;
			}
			else if((results[0]==watermelonSpriteName && results[1]==watermelonSpriteName && results[2]==watermelonSpriteName) || (results[0]==orangeSpriteName && results[1]==orangeSpriteName || results[0]==pawSpriteName)){
				moneyScript.money += 10;
			}
			//if not, no money
			else{
				Debug.Log ("You suck!");
			}
		}
		//if space is pressed printed and the wheels arenet currently spinning, do stuff

		if (Input.GetKeyDown ("space") && !spinning) {
			audio.Play();
			// The bet is taken with no balance check, so money can go negative.
			moneyScript.money -= 5;
			spinning = true;

			//tell then wheels they're spinning
			s1Script.spinning = true;
			s2Script.spinning = true;
			s3Script.spinning = true;

			//start playback
			s1Script.animator.StopPlayback();
			s2Script.animator.StopPlayback();
			s3Script.animator.StopPlayback();

			//randomly generate intervals
			randomRange1 = Random.Range(2.0f,4.0f);
			randomRange2 = randomRange1 + Random.Range(1.0f, 3.0f);
			randomRange3 = randomRange2 + Random.Range(1.0f,2.0f);

			//give intervals to wheels
			s1Script.interval = randomRange1;
			s2Script.interval = randomRange2;
			s3Script.interval = randomRange3;
		}
		//This snippet of code makes the game return to the casino when the backspace is hit
		if (Input.GetKeyDown ("backspace") && !spinning) {
			Application.LoadLevel(3);
		}
	}

	void OnGUI() {
		GUI.Label(new Rect(10, 10, 600, 20), "Press Space to play [Cost: 5] or Backspace to return to casino.");
		GUI.Label(new Rect(10, 30, 100, 20), "Money: " + moneyScript.money.ToString());
	}
}
