/*
 * Drives a computer-controlled character like the one in Flandre.cs. On entering an idle-tagged
 * state it picks move or attack at random. Moves also flip the x scale so the sprite faces left or
 * right. While any state runs, it moves at 5 units per second while walktimer is positive and
 * sends stop in move-tagged states once the timer ends. It also counts mercyTimer down to switch
 * particles off.
 */
using UnityEngine;

public class linkStates : StateMachineBehaviour {
	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		if (stateInfo.IsTag("idle")){
			// Values 1 or 2 (two chances in three) move; 0 attacks.
			int moveOrAttack = Random.Range(0, 3);
			//move
			if(moveOrAttack!=0){
				animator.SetFloat("walktimer", 1f);
				moveOrAttack = Random.Range(0, 4);
				// The scale is read once here; only the left and right cases write it back, and
				// only when the facing must change.
				Vector3 playerScale = animator.gameObject.transform.localScale;
				switch (moveOrAttack) {
				case 0:
					animator.SetTrigger("moveup");
					animator.SetFloat("yvel", 1f);
					animator.SetFloat("xvel", 0f);
					break;
				case 1:
					animator.SetTrigger("movedown");
					animator.SetFloat("yvel", -1f);				
					animator.SetFloat("xvel", 0f);
					break;
				case 2:
					animator.SetTrigger("moveleft");
					if (playerScale.x > 0) {
						playerScale.x *= -1;
						animator.gameObject.transform.localScale = playerScale;
					}
					animator.SetFloat("xvel", -1f);
					animator.SetFloat("yvel", 0f);
					break;
				case 3:
					animator.SetTrigger("moveright");
					animator.SetFloat("xvel", 1f);
					animator.SetFloat("yvel", 0f);
					if (playerScale.x < 0) {
						playerScale.x *= -1;
						animator.gameObject.transform.localScale = playerScale;
					}
					break;
				default:
					break;
				}
			}
			else{
				// There is only one attack trigger, and the velocities are zeroed so the character
				// stays in place.
				animator.SetTrigger("attack");
				animator.SetFloat("xvel", 0f);
				animator.SetFloat("yvel", 0f);
			}
		}
	}

	// OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		float moveTime = animator.GetFloat("walktimer");
		float mercyTimer = animator.GetFloat("mercyTimer");

		if (moveTime > 0) {

			animator.SetFloat("walktimer", moveTime - Time.deltaTime);
			Vector3 newPos = animator.gameObject.transform.position;
			// At a deltaTime of 0.02 each frame moves 0.1 units, 5 units over the one-second
			// walktimer.
			float speed = Time.deltaTime*5;
			newPos.x += animator.GetFloat("xvel") * speed;
			newPos.y += animator.GetFloat("yvel") * speed;
			animator.gameObject.transform.position = newPos;

		} 
		else if (stateInfo.IsTag("move")) {
			animator.SetTrigger("stop");
		}
		if (mercyTimer > 0) {
			animator.SetFloat("mercyTimer", mercyTimer - Time.deltaTime);
			// Emission is switched off on the frame the countdown crosses zero.
			if (mercyTimer - Time.deltaTime <= 0) {
				animator.gameObject.GetComponent<ParticleSystem>().emissionRate = 0;
			}
		}
		}
}
