/*
 * Faces left and plays the animation named by the "animation" parameter, or Idle when that key is
 * absent. Shows a heart balloon as a child of the character until exit destroys it.
 */
using System.Collections;
using UnityEngine;

public class CharacterLonelyState : MonoBehaviour, ICharacterState
{
    private Balloon _balloon;
    private int _prevDepth;
    private ICharacter _character;

    ICharacter ICharacterState.character
    {
        set { _character = value; }
        get { return _character; }
    }

    public void OnEnter(Hashtable parameters)
    {
        _character.GetFlip().SetLeft();
        _character.GetAnimator().PlayAnimation((string)parameters.Fetch("animation", () => "Idle"));

        _balloon = Instantiate(Resources.Load("Balloon", typeof(Balloon))) as Balloon;
        _balloon.transform.parent = _character.GetTransform();
        _balloon.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        // Half scale at local offset (40, 250) on the character; as a child it moves with the
        // character.
        _balloon.transform.localPosition = new Vector3(40, 250, 0);
        _balloon.iconStateManager.ChangeState("Heart");
    }

    public void OnExit()
    {
        Destroy(_balloon.gameObject);
        _balloon = null;
    }
}
