using UnityEngine;

/// <summary>
/// What the character states need of a character (Character or SubCharacter).
/// </summary>
public interface ICharacter
{
    TComponent GetComponent<TComponent>();
    Transform GetTransform();
    ICharacterAnimator GetAnimator();
    Squasher GetSquasher();
    ICharacterAI GetAI();
    MovableCharacterWalk GetWalk();
    CharacterFlip GetFlip();
}
