using UnityEngine;
using System.Collections;

/// <summary>
/// Forced growth (the field debug panel's 苗を成長させる): the carrot is made ripe at once and turns
/// Woolly on its next Update.
/// </summary>
public class CarrotForcedGrowthState : MonoBehaviour, IState {

	private FieldItem _item;

	void Awake() {
		_item = GetComponentInParent<FieldItem>();
	}

	public void OnEnter(Hashtable parameters) {
		_item.status.harvestable = true;
	}

	public void OnExit() {
	}

	void Update() {
		_item.stateManager.ChangeState("Woolly");
	}

}
