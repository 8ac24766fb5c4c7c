/*
 * Moves the object each frame by the animator's speed, xvel and yvel parameters, and turns key
 * presses into animator triggers and velocity values. Arrow presses start movement only while the
 * current layer-0 state is tagged idle, and arrow releases send stop only while it is tagged walk.
 * Collision callbacks store the touched object's tag in collidingWith, and Update reads that
 * string so that space loads a game scene only while touching roulette, slots or dice. The
 * on-screen label reads the static money counter in moneyScript.
 */
using UnityEngine;

public class Controls: MonoBehaviour {
	//variables
	Animator animator;
	/// <summary>
	/// "nothing" marks no contact; OnCollisionExit2D sets it back to this value.
	/// </summary>
	string collidingWith = "nothing";

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}

	public void isDead() {
		Application.LoadLevel(7);
	}

	// Update is called once per frame
	void Update () {
		//update position based on animator.xvel, animator.yvel, and animator.speed
		float speed = Time.deltaTime * animator.GetFloat("speed");
		float yvel = animator.GetFloat("yvel");
		float xvel = animator.GetFloat("xvel");
		// With speed 2, a deltaTime of 0.02 and xvel -1, x moves by -0.04 this frame. Movement
		// continues every frame with the stored xvel and yvel until they or speed change.
		Vector3 newPos = this.transform.position;
		newPos.y += speed*yvel;
		newPos.x += speed*xvel;
		this.transform.position = newPos;
		
		//get animation info
		AnimatorStateInfo animState = animator.GetCurrentAnimatorStateInfo(0);
		
		// Z is tested first, and the rest is an else-if chain, so at most one trigger fires per
		// frame; an arrow pressed on the same frame as Z is ignored.
		if (Input.GetKeyDown(KeyCode.Z)) {
			animator.SetTrigger("attack");
		}
		else if(Input.GetKeyDown(KeyCode.LeftArrow) && animState.IsTag("idle")){
			animator.SetTrigger("left");
			Vector3 playerScale = this.transform.localScale;
			// The sign of x scale is flipped only when the object faces right, so repeated left
			// presses keep it facing left.
			if (playerScale.x > 0) {
				playerScale.x *= -1;
				this.transform.localScale = playerScale;
			}
			animator.SetFloat("xvel", -1f);
			animator.SetFloat("yvel", 0f);
		}
		else if(Input.GetKeyDown(KeyCode.RightArrow) && animState.IsTag("idle")){
			animator.SetTrigger("right");

			Vector3 playerScale = this.transform.localScale;
			if (playerScale.x < 0) {
				playerScale.x *= -1;
				this.transform.localScale = playerScale;
			}
			animator.SetFloat("xvel", 1f);
			animator.SetFloat("yvel", 0f);
		}
		else if(Input.GetKeyDown(KeyCode.UpArrow) && animState.IsTag("idle")){
			animator.SetTrigger("up");
			animator.SetFloat("xvel", 0f);
			animator.SetFloat("yvel", 1f);
		}
		else if(Input.GetKeyDown(KeyCode.DownArrow) && animState.IsTag("idle")){
			animator.SetTrigger("down");
			animator.SetFloat("xvel", 0f);
			animator.SetFloat("yvel", -1f);
		}
		else if(Input.GetKeyUp(KeyCode.LeftArrow) && animState.IsTag("walk")){
			// A release of any arrow sends stop while walking, even if it is not the arrow that
			// started the walk.
			animator.SetTrigger("stop");
		}
		else if(Input.GetKeyUp(KeyCode.RightArrow) && animState.IsTag("walk")){
			animator.SetTrigger("stop");
		}
		else if(Input.GetKeyUp(KeyCode.UpArrow) && animState.IsTag("walk")){
			animator.SetTrigger("stop");
		}
		else if(Input.GetKeyUp(KeyCode.DownArrow) && animState.IsTag("walk")){
			animator.SetTrigger("stop");
		}
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}

		// Space only loads a scene while the stored tag is roulette, slots or dice; the other
		// stored tags do nothing here.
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

	void OnGUI() {
		GUI.Label(new Rect(10, 10, 100, 20), "Money: " + moneyScript.money.ToString());
	}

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
			// The alley loads scene 0 at once on contact, without waiting for space.
			Application.LoadLevel(0);
		}
		else if (wall.gameObject.tag=="counter") {
			Debug.Log ("counter");
			collidingWith = "counter";
		}
	}
	void OnCollisionExit2D(Collision2D wall) {
		// Any exit clears the stored tag, whichever collider was left.
		collidingWith = "nothing";
	}
}
