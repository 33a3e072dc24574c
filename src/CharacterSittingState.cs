/*
 * Character state that plays the Sitting animation while active and restores Idle on exit. Every
 * frame it turns the character toward the basket.
 */
using UnityEngine;
using System.Collections;

public class CharacterSittingState : MonoBehaviour, ICharacterState
{
    private ICharacter _character;

    ICharacter ICharacterState.character { get { return this._character; } set { this._character = value; } }

    private static Basket basket { get { return Basket.finder.cached; } }

    public void OnEnter(Hashtable parameters)
    {
        this._character.GetAnimator().PlayAnimation("Sitting", 1f);
    }

    public void OnExit()
    {
        this._character.GetAnimator().PlayAnimation("Idle", 1f);
    }

    void Update()
    {
        // The basket position is read each frame, so the facing follows the basket as it moves; an
        // equal x faces left.
        if (basket.transform.position.x <= this._character.GetTransform().position.x) {
            this._character.GetFlip().SetLeft();
        } else {
            this._character.GetFlip().SetRight();
        }
    }
}
