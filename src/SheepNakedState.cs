/*
 * While the sheep is naked, plays the naked animation and lets the random walker roam using the
 * naked idle and walk animations. Leaving the state stops the walker and disables it.
 */
using UnityEngine;
using System.Collections;

public class SheepNakedState : MonoBehaviour, IState {

	private FieldItem _item;
	private SheepRandomWalker _randomWalker;

	void Awake() {
		_item = GetComponentInParent<FieldItem>();
		// The walker is found on the FieldItem's own object, not on this state's object.
		_randomWalker = _item.GetComponent<SheepRandomWalker>();
	}

	public void OnEnter(Hashtable parameters) {
		_item.animator.PlayAnimation("Naked");

		_randomWalker.idleAnimationName = "Naked";
		_randomWalker.walkAnimationName = "NakedWalk";
		_randomWalker.RestartTimer();
		_randomWalker.enabled = true;
	}

	public void OnExit() {
		_randomWalker.Stop();
		_randomWalker.enabled = false;
	}

}
