using UnityEngine;
using System.Collections;

/// <summary>
/// Growing carrot: shows the Naked animation and turns Woolly once its status is harvestable.
/// </summary>
public class CarrotGrowingState : MonoBehaviour, IState {

	private FieldItem _item;

	void Awake() {
		_item = GetComponentInParent<FieldItem>();
	}

	public void OnEnter(Hashtable parameters) {
		_item.animator.PlayAnimation("Naked");
	}

	public void OnExit() {
	}

	void Update() {
		if (_item.status.harvestable) {
			_item.stateManager.ChangeState("Woolly");
		}
	}

}
