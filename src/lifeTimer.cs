using UnityEngine;

/// <summary>
/// Destroys the object once its animator lifeTime parameter falls below zero.
/// </summary>
public class lifeTimer : StateMachineBehaviour {

	// OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		// lifeTime counts down only while a state using this behaviour is active.
		animator.SetFloat ("lifeTime", animator.GetFloat("lifeTime") - Time.deltaTime);
		if (animator.GetFloat ("lifeTime") < 0) {
			//kill
			Destroy(animator.gameObject);
		}
	}
}
