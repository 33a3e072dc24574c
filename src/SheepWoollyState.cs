/*
 * While the sheep is woolly, enables its sprite collider so it can be tapped and plays the woolly
 * animation. The sheep squashes on entry and releases after 0.15 seconds. The random walker roams
 * using the woolly animations. OnExit undoes all of this and cancels the pending release.
 */
using UnityEngine;
using System.Collections;

public class SheepWoollyState : MonoBehaviour, IState {

	private FieldItem _item;
	private SheepRandomWalker _randomWalker;
	private EventScheduler _scheduler;

	void Awake() {
		_item = GetComponentInParent<FieldItem>();
		_randomWalker = _item.GetComponent<SheepRandomWalker>();
		_scheduler = gameObject.AddComponent<EventScheduler>();
	}

	public void OnEnter(Hashtable parameters) {
		_item.sprite.GetComponent<Collider>().enabled = true;
		_item.animator.PlayAnimation("Woolly");

		var squasher = _item.GetComponentInChildren<Squasher>();
		squasher.Squash(0.1f);
		_scheduler.ScheduleEvent(() => {
			squasher.Unsquash(0.5f);
		}, 0.15f);

		_randomWalker.idleAnimationName = "Woolly";
		_randomWalker.walkAnimationName = "WoollyWalk";
		_randomWalker.RestartTimer();
		_randomWalker.enabled = true;
	}

	public void OnExit() {
		_randomWalker.Stop();
		_randomWalker.enabled = false;
		_scheduler.CancelAllEvents();
		// The collider is turned off on exit, so the sheep only receives taps while it is woolly.
		_item.sprite.GetComponent<Collider>().enabled = false;
	}

}
