/*
 * Plays the sheep shearing sequence on entry. It marks the item unharvestable and squashes the
 * sheep at once. At 0.15 seconds it unsquashes, drops the first wool and plays a sound. Two more
 * wools drop at 0.25 and 0.35 seconds, and at 0.35 seconds the state machine switches to Naked.
 * OnExit cancels any steps still pending.
 */
using UnityEngine;
using System.Collections;

public class SheepHarvestState : MonoBehaviour, IState {

	private FieldItem _item;
	private EventScheduler _scheduler;

	void Awake() {
		// The owning FieldItem is searched up the hierarchy, so this state can sit on a child
		// object.
		_item = GetComponentInParent<FieldItem>();
		_scheduler = gameObject.AddComponent<EventScheduler>();
	}

	public void OnEnter(Hashtable parameters) {
		// The status is cleared first, so the item stops counting as harvestable even if the
		// sequence is cut short.
		_item.status.harvestable = false;
		_item.animator.PlayAnimation("Woolly", false);

		var squasher = _item.GetComponentInChildren<Squasher>();
		_scheduler.ScheduleEvent(() => {
			squasher.Squash(0.1f);
		}, 0f);
		_scheduler.ScheduleEvent(() => {
			squasher.Unsquash(0.5f);
			// Wool positions come from child transforms named "Wool Locator 1" to "Wool Locator 3"
			// under the item.
			CreateWool(_item.transform.Find(string.Format("Wool Locator {0}", 1)).position);
			var seObject = (GameObject) Instantiate(Resources.Load("SE/Harvest Sound", typeof(GameObject)));
			Destroy(seObject, seObject.audio.clip.length);
		}, 0.15f);
		_scheduler.ScheduleEvent(() => {
			CreateWool(_item.transform.Find(string.Format("Wool Locator {0}", 2)).position);
		}, 0.25f);
		_scheduler.ScheduleEvent(() => {
			CreateWool(_item.transform.Find(string.Format("Wool Locator {0}", 3)).position);
		}, 0.35f);
		_scheduler.ScheduleEvent(() => {
			_item.stateManager.ChangeState("Naked");
		}, 0f + 0.35f);
	}

	public void OnExit() {
		_scheduler.CancelAllEvents();
	}

	void CreateWool(Vector3 position) {
		// Each wool is parented to the current screen's transform, placed at the given world
		// position and given unit scale.
		var wool = (GameObject) Instantiate(Resources.Load("Nyanko App/Wools/Small", typeof(GameObject)));
		wool.transform.parent = ScreenManager.finder.cached.currentState.screen.transform;
		wool.transform.position = position;
		wool.transform.localScale = Vector3.one;
	}

}
