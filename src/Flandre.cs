/*
 * Drives a computer-controlled character from its animator. Each time a state tagged idle is
 * entered, it picks a move or an attack at random and sets the matching trigger and the xvel and
 * yvel parameters. While any state runs, it moves the object along xvel and yvel at 5 units per
 * second until walktimer runs out. It then sends stop if the state is tagged move. It also counts
 * mercyTimer down and turns particle emission off when it reaches zero.
 */
using UnityEngine;

public class Flandre : StateMachineBehaviour {
	float initialMoveTime;
	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		if (stateInfo.IsTag("idle")){
			// The integer Random.Range excludes its maximum, so this gives 0, 1 or 2; any nonzero
			// value (two chances in three) means move.
			int moveOrAttack = Random.Range(0, 3);
			//move
			if(moveOrAttack!=0){
				// A walktimer of 1 gives one second of movement.
				animator.SetFloat("walktimer", 1f);
				moveOrAttack = Random.Range(0, 4);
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
					animator.SetFloat("xvel", -1f);
					animator.SetFloat("yvel", 0f);
					break;
				case 3:
					animator.SetTrigger("moveright");
					animator.SetFloat("xvel", 1f);
					animator.SetFloat("yvel", 0f);
					break;
				default:
					break;
				}
			}
			else{
				// 0 or 1 with equal odds; both attacks zero the velocities so the character stands
				// still.
				moveOrAttack = Random.Range(0, 2);
				if (moveOrAttack == 0) {
					animator.SetTrigger("attack2");
					animator.SetFloat("xvel", 0f);
					animator.SetFloat("yvel", 0f);
				} 
				else {
					animator.SetTrigger("attack1");
					animator.SetFloat("xvel", 0f);
					animator.SetFloat("yvel", 0f);
				}
			}
		}
	}
	
	// OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		float moveTime = animator.GetFloat("walktimer");
		float mercyTimer = animator.GetFloat("mercyTimer");

		if (moveTime > 0) {
			
			// At a deltaTime of 0.02, a walktimer of 1 lasts 50 frames at 0.1 units each, 5 units
			// in total.
			animator.SetFloat("walktimer", moveTime - Time.deltaTime);
			Vector3 newPos = animator.gameObject.transform.position;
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
			// The same subtraction is tested, so emission stops on the frame the countdown crosses
			// zero.
			if (mercyTimer - Time.deltaTime <= 0) {
				animator.gameObject.GetComponent<ParticleSystem>().emissionRate = 0;
			}
		}
	}
}
