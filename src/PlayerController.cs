using UnityEngine;

//handles player movement and the loading of scenes

/// <summary>
/// Walks the player with axis input and loads the game scenes on Space at the right machine.
/// </summary>
public class PlayerController : MonoBehaviour {
	Animator animator;
	float speed = 2.0f;

	//variable to keep track of the type of thing the player is colliding with
	//so certain keypress will work for only certain scenes
	string collidingWith = "nothing";

	// Use this for initialization
	void Start () {
		//get animator
		animator = GetComponent<Animator> ();
		// Resets playback speed in case the animator asset sets another value.
		animator.speed = 1;
	}
	
	// Update is called once per frame
	void Update () {
		//get up and sideway input
		float up = Input.GetAxis("Vertical");
		float side = Input.GetAxis ("Horizontal");

		//flag to check if the player is moving
		bool isMoving = false;

		//move if there is input
		if(up>0){
			// Only one axis is used per frame, and vertical wins over horizontal.
			animator.Play ("Walk_North");
			// Subtracting a negative speed moves up, the same as adding.
			transform.position -= transform.up * up * -speed * Time.deltaTime;
			isMoving = true;
		}
		else if(up<0){
			animator.Play ("Walk_South");
			// up is negative here, so adding moves down.
			transform.position += transform.up * up * speed * Time.deltaTime;
			isMoving = true;
		}
		else if(side>0){
			animator.Play ("Walk_East");
			transform.position += transform.right * side * speed * Time.deltaTime;
			isMoving = true;
		}
		else if(side<0){
			animator.Play ("Walk_West");
			// side is negative, so this moves left at the same rate as the other directions.
			transform.position -= transform.right * side * -speed * Time.deltaTime;
			isMoving=true;
		}

		//enables or disables the animator based on the isMoving flag
		animator.enabled = isMoving;

		//checks if the player collides with an object or scene change
		//then if a key is pressed, the corresponding scene is loaded
		if (collidingWith != "nothing") {
			if (collidingWith == "roulette" && Input.GetKeyDown("space")) {
				Application.LoadLevel(6);
			}
			else if (collidingWith == "slots" && Input.GetKeyDown("space")) {
				Application.LoadLevel(4);
			}
			else if (collidingWith == "dice" && Input.GetKeyDown("space")) {
				Application.LoadLevel(5);
			}
		}
	}

	//if the player collides with an object, the tag of the object be stored
	void OnCollisionEnter2D(Collision2D wall) {
		if (wall.gameObject.tag=="casinoRoom") {
			Debug.Log ("wall");
			collidingWith = "casinoRoom";
		}
		else if (wall.gameObject.tag=="roulette") {
			Debug.Log ("roulette");
			collidingWith = "roulette";
		}
		else if (wall.gameObject.tag=="slots") {
			Debug.Log ("slots");
			collidingWith = "slots";
		}
		else if (wall.gameObject.tag=="dice") {
			Debug.Log ("dice");
			collidingWith = "dice";
		}
		else if (wall.gameObject.tag=="alley") {
			Debug.Log ("alley");
			collidingWith = "alley";
			// Touching the alley loads scene 0 at once, with no key press.
			Application.LoadLevel(0);
		}
		else if (wall.gameObject.tag=="counter") {
			Debug.Log ("counter");
			collidingWith = "counter";
		}
	}

	//if there is no collision, store that information aswell
	void OnCollisionExit2D(Collision2D wall) {
		// Any exit clears the contact, even if another collider is still touching.
		collidingWith = "nothing";
	}

	void OnGUI() {
		GUI.Label(new Rect(10, 10, 100, 20), "Money: " + moneyScript.money.ToString());
	}
}
