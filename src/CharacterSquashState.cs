/*
 * On entry, squashes the character with a 0.1 argument; on exit, aborts the squash passing false.
 */
using System.Collections;
using UnityEngine;

public class CharacterSquashState : MonoBehaviour, ICharacterState
{
    private ICharacter _character;

    ICharacter ICharacterState.character
    {
        set { _character = value; }
        get { return _character; }
    }

    public void OnEnter(Hashtable parameters)
    {
        _character.GetSquasher().Squash(0.1f);
    }

    public void OnExit()
    {
        _character.GetSquasher().Abort(false);
    }
}
