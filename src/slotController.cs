using UnityEngine;

/// <summary>
/// One slot wheel; it stops only after its interval has passed and it is showing a whole symbol.
/// </summary>
public class slotController : MonoBehaviour {

	//variable to snake sure spinning is complete
	private string spriteName;

	//variables to store the components to instantiate in start()
	public Animator animator;

	//public flag to tell if the wheels are spinning
	public bool spinning;

	//variable to store time
	public float timeSpinning;

	//randomized interval to stop spinning
	public float interval;

	// Use this for initialization
	void Start () {
		//initialize components
		animator = GetComponent<Animator> ();

		//start animation playback
		animator.StartPlayback ();
	}
	
	// Update is called once per frame
	void Update () {
		// Read each frame because the animation changes the sprite.
		spriteName = GetComponent<SpriteRenderer> ().sprite.name;
		//if wheel is spinning for long enough, stop it
		if (spinning) {
			timeSpinning += Time.deltaTime;
			if (timeSpinning >= interval && spinning) {
				// Frames 0, 4, 8, 12 and 16 are the symbol frames; stopping between them would
				// leave a result with no payout rule.
				if (spriteName == "slotWheelSpriteSheet_0" || spriteName == "slotWheelSpriteSheet_4" || spriteName == "slotWheelSpriteSheet_8" || spriteName == "slotWheelSpriteSheet_12" || spriteName == "slotWheelSpriteSheet_16") {
					// StartPlayback freezes the animator at its current frame, so the symbol shown
					// is the result.
					animator.StartPlayback ();
					spinning = false;
					timeSpinning = 0;
					interval = 0;
				}
			}
		}
	}
}
