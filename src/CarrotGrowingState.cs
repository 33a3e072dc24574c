using UnityEngine;
using System.Collections;

/// <summary>
/// Growing carrot: shows the Naked animation and turns Woolly once its status is harvestable.
/// </summary>
public class CarrotGrowingState : MonoBehaviour, IState {

	/// <summary>
	/// Forced growth (the field debug panel's 苗を成長させる): entering makes the carrot ripe.
	/// </summary>
	public bool ripen;

	private FieldItem _item;

	void Awake() {
		_item = GetComponentInParent<FieldItem>();
	}

	public void OnEnter(Hashtable parameters) {
		_item.animator.PlayAnimation("Naked");
		if (ripen)
			_item.status.harvestable = true;
	}

	public void OnExit() {
	}

	void Update() {
		if (_item.status.harvestable) {
			_item.stateManager.ChangeState("Woolly");
		}
	}

}
