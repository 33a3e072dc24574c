/*
 * Handles taps on the cat tower. A TowerCollider sends the tapped floor here. If the character is
 * not mid-jump and stands on a different floor, its AI switches to Jump with that floor as
 * targetFloor. Pressing the tower squashes it and releasing unsquashes it.
 */
using UnityEngine;
using System.Collections;

public class Tower : MonoBehaviour {

	public static readonly ComponentFinderWithTag<Tower> finder = new ComponentFinderWithTag<Tower>("Tower");

	private static Character character {
		get { return Character.finder.cached; }
	}

	public Transform[] floorPoints;
	public Squasher squasher;

	void OnTowerClick(TowerCollider towerCollider) {
		if (character.ai.stateManager.currentStateName == "Jump") {
			return;
		}
		if (character.GetComponent<CharacterFloorLocation>().current != towerCollider.floorNumber) {
			character.ai.stateManager.ChangeState("Jump", new Hashtable {{"targetFloor", towerCollider.floorNumber}});
		}
	}

	void OnPress(bool pressed) {
		if (pressed) {
			squasher.Squash(0.1f);
		} else {
			squasher.Unsquash(0.5f);
		}
	}

}
