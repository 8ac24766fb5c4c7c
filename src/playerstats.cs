using UnityEngine;

public class playerstats : StateMachineBehaviour {
	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		// Zeroes velocity on entering attack or idle so the player does not slide.
		if (stateInfo.IsTag ("attack") || stateInfo.IsTag ("idle")) {
			animator.SetFloat ("yvel", 0f);
			animator.SetFloat ("xvel", 0f);
		}
	}

	// OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		if(animator.GetFloat("mercyTimer")>0){
			float playerMercy = animator.GetFloat("mercyTimer");
			animator.SetFloat ("mercyTimer", playerMercy - Time.deltaTime);

			if(animator.GetFloat ("mercyTimer")<=0){
				animator.gameObject.GetComponent<ParticleSystem> ().emissionRate = 0;
			}
		}
	}
}
