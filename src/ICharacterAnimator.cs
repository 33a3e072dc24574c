/// <summary>
/// Plays a character's animations by type on its sprite animator.
/// </summary>
public interface ICharacterAnimator
{
    SpriteAnimator spriteAnimator { get; }

    AnimationOnAtlas PlayAnimation(string animationType, float timeScale = 1);
}
