/*
 * When a Player-tagged object enters this trigger outside its mercy window, it loses one HP, gets
 * the hit trigger, stops moving, and starts emitting particles for 3 seconds.
 */
using UnityEngine;

public class enemyHit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.CompareTag ("Player")) {
			Animator playerAnim = other.gameObject.GetComponent<Animator>();

			float mercyTimer = playerAnim.GetFloat("mercyTimer");
			
			// Only a nonpositive timer allows damage; a state behaviour counts the 3 seconds down.
			if(mercyTimer<=0){
				//set playeranimator stuff
				playerAnim.SetFloat("mercyTimer", 3);
				playerAnim.SetInteger ("HP", playerAnim.GetInteger ("HP") - 1);
				playerAnim.SetTrigger("hit");

				playerAnim.SetFloat("xvel", 0f);
				playerAnim.SetFloat("yvel", 0f);
				other.gameObject.GetComponent<ParticleSystem> ().emissionRate = 10;

			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
