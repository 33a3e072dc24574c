/*
 * Walks the character at 1.5 time scale to the "targetPosition" parameter with a walk sound, going
 * Idle on arrival. Exit aborts the walk, restores normal speed and removes the sound.
 */
using System.Collections;
using UnityEngine;

public class CharacterWalkState : MonoBehaviour, ICharacterState
{
    private GameObject _sound;
    private ICharacter _character;

    ICharacter ICharacterState.character
    {
        set { _character = value; }
        get { return _character; }
    }

    public void OnEnter(Hashtable parameters)
    {
        // Unboxing requires the key to hold a Vector3; a missing key throws.
        var targetPosition = (Vector3)parameters["targetPosition"];
        _character.GetWalk().timeScale = 1.5f;
        _character.GetWalk().WalkTo(targetPosition, OnStop);
        _sound = Instantiate(Resources.Load("SE/Walk Sound", typeof(GameObject))) as GameObject;
    }

    public void OnExit()
    {
        _character.GetWalk().Abort();
        _character.GetWalk().timeScale = 1.0f;

        Destroy(_sound);
    }

    private void OnStop()
    {
        _character.GetAI().stateManager.ChangeState("Idle");
    }
}
