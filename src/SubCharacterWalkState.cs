/*
 * Walks the character to parameters["targetPosition"] at 1.5 times normal speed while a walk sound
 * object exists, and changes to Idle when the walk stops.
 */
using UnityEngine;
using System.Collections;

public class SubCharacterWalkState : MonoBehaviour, ICharacterState {
	private GameObject _sound;

	ICharacter ICharacterState.character {
		get { return _character; }
		set { _character = value; }
	}
	private ICharacter _character;

	public void OnEnter(Hashtable parameters) {
		// Unboxing throws if the key is missing or holds something other than a Vector3.
		Vector3 targetPosition = (Vector3) parameters["targetPosition"];

		_character.GetWalk().timeScale = 1.5f;
		_character.GetWalk().WalkTo(targetPosition, OnStop);

		_sound = ((GameObject) Instantiate(Resources.Load("SE/Walk Sound",
			typeof(GameObject))));
	}

	public void OnExit() {
		_character.GetWalk().Abort();
		// Restores the normal walk speed.
		_character.GetWalk().timeScale = 1;

		Destroy(_sound);
	}

	private void OnStop() {
		_character.GetAI().stateManager.ChangeState("Idle");
	}
}
