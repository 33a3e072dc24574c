/*
 * On Start, sets the sheep's state machine to Woolly or Naked to match the item's harvestable
 * status.
 */
using UnityEngine;

public class Sheep : MonoBehaviour {

	public StateManager stateManager;
	public FieldItem item;

	void Start() {
		if (item.status.harvestable) {
			stateManager.ChangeState("Woolly");
		} else {
			stateManager.ChangeState("Naked");
		}
	}

}
