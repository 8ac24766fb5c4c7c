using UnityEngine;

/// <summary>
/// Game over screen; Space restarts from scene 0.
/// </summary>
public class GameOverScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		//if you lose press space to restart
		if (Input.GetKeyDown (KeyCode.Space)) {
			Debug.Log("Restarting...");
			Application.LoadLevel(0);
		}
	}
}
