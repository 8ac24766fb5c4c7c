// A plain stand-in for the Unity engine, written from what src/ calls: an animator with a plain
// controller that the host gives it (states, triggers, parameters, behaviours and a sprite clip).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class AnimatorState {
		public string name;
		public string tag;
		/// <summary>Seconds after which the state goes back to the start state; 0 stays.</summary>
		public float returnAfter;
		/// <summary>The animation event (a method name) sent to the object's scripts on entering.</summary>
		public string sendsEvent;
	}

	public struct AnimatorStateInfo {
		readonly string tag;

		internal AnimatorStateInfo(AnimatorState state) {
			tag = state?.tag;
		}

		public bool IsTag(string tag) {
			return this.tag == tag;
		}
	}

	public class StateMachineBehaviour : ScriptableObject {
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		}

		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		}
	}

	public class Animator : Behaviour {
		// The controller: the first state is the one it starts in.
		readonly List<AnimatorState> states = new List<AnimatorState>();
		readonly Dictionary<string, string> triggers = new Dictionary<string, string>();
		public Dictionary<string, float> floats = new Dictionary<string, float>();
		public Dictionary<string, int> ints = new Dictionary<string, int>();
		public List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
		public Sprite[] clip;

		List<string> pending = new List<string>();
		bool playback;
		float timeInState;
		int clipFrame;

		public AnimatorState state { get; private set; }

		public float speed { get; set; } = 1;

		public void AddState(string name, string tag, float returnAfter = 0, string sendsEvent = null) {
			states.Add(new AnimatorState { name = name, tag = tag, returnAfter = returnAfter, sendsEvent = sendsEvent });
		}

		public void AddTransition(string state, params string[] triggerNames) {
			foreach (string trigger in triggerNames) {
				triggers[trigger] = state;
			}
		}

		public float GetFloat(string name) {
			return floats.GetValueOrDefault(name);
		}

		public void SetFloat(string name, float value) {
			floats[name] = value;
		}

		public int GetInteger(string name) {
			return ints.GetValueOrDefault(name);
		}

		public void SetInteger(string name, int value) {
			ints[name] = value;
		}

		public void SetTrigger(string name) {
			pending.Add(name);
			Engine.Happen(gameObject.name + " trigger " + name);
		}

		public void Play(string stateName) {
			if (state?.name != stateName) {
				Enter(stateName);
			}
		}

		public void StartPlayback() {
			playback = true;
		}

		public void StopPlayback() {
			playback = false;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) {
			return new AnimatorStateInfo(state);
		}

		internal override Component CopyFor(GameObject owner) {
			Animator copy = (Animator)base.CopyFor(owner);
			copy.floats = new Dictionary<string, float>(floats);
			copy.ints = new Dictionary<string, int>(ints);
			copy.pending = new List<string>();
			copy.behaviours = behaviours.ConvertAll(b => (StateMachineBehaviour)Activator.CreateInstance(b.GetType()));
			return copy;
		}

		/// <summary>
		/// Enters the start state and shows the clip's first sprite, as the level loads.
		/// </summary>
		internal void Begin() {
			if (states.Count > 0) {
				Enter(states[0].name);
			}
			Show();
		}

		/// <summary>
		/// One update: the oldest trigger set, else the end of a state that goes back, then the
		/// behaviours' OnStateUpdate, then the clip's next sprite unless in playback.
		/// </summary>
		internal void Step() {
			timeInState += Time.deltaTime;
			if (pending.Count > 0) {
				string target = triggers.GetValueOrDefault(pending[0]);
				pending.RemoveAt(0);
				if (target != null) {
					Enter(target);
				}
			}
			else if (state?.returnAfter > 0 && timeInState >= state.returnAfter) {
				Enter(states[0].name);
			}
			foreach (StateMachineBehaviour behaviour in behaviours) {
				behaviour.OnStateUpdate(this, new AnimatorStateInfo(state), 0);
			}
			if (clip != null && !playback) {
				clipFrame = (clipFrame + 1) % clip.Length;
				Show();
			}
		}

		void Enter(string stateName) {
			state = states.Find(s => s.name == stateName);
			timeInState = 0;
			foreach (StateMachineBehaviour behaviour in behaviours) {
				behaviour.OnStateEnter(this, new AnimatorStateInfo(state), 0);
			}
			if (state.sendsEvent != null) {
				Engine.Send(gameObject, state.sendsEvent);
			}
		}

		void Show() {
			if (clip != null) {
				GetComponent<SpriteRenderer>().sprite = clip[clipFrame];
			}
		}
	}
}
