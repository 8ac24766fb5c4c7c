using UnityEngine;

/// <summary>
/// Player weapon hitbox: each hit takes one HP and gives the enemy 3 seconds of mercy.
/// </summary>
public class playerweapon : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.CompareTag ("Enemy")) {
			Animator enemyAnim = other.gameObject.GetComponent<Animator>();
			//check to see if the enemy is in the mercy state if it's state is idle
			float mercyTimer = enemyAnim.GetFloat("mercyTimer");
			// Hits are ignored while the enemy's mercy time is running, so one swing cannot hit
			// twice.
			if(mercyTimer<=0){
				//set enemyanimator stuff
				enemyAnim.SetFloat("mercyTimer", 3);
				enemyAnim.SetInteger ("HP", enemyAnim.GetInteger ("HP") - 1);
				enemyAnim.SetTrigger("damage");
				other.gameObject.GetComponent<ParticleSystem> ().emissionRate = 10;
				// HP goes down before this check, so the reward is paid on the blow that brings HP
				// below 1; more hits on an enemy at 0 or less pay again.
				if (enemyAnim.GetInteger ("HP") < 1) {
					moneyScript.money += enemyAnim.GetInteger("reward");
				}
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
