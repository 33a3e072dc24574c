/*
 * Plays a randomly chosen animation of a given type from the character's metadata, first loading
 * that animation's atlas and base sprite name into the sprite animator.
 */
using UnityEngine;

public class CharacterAnimator : MonoBehaviour, ICharacterAnimator
{
    public SpriteAnimator controller;
    public CharacterMetadata character;

    public SpriteAnimator spriteAnimator
    {
        get { return controller; }
    }

    public AnimationOnAtlas PlayAnimation(string animationType, float timeScale = 1.0f)
    {
        var anim = character.GetRandomAnimation(animationType);
        RefreshSpriteAnimator(anim);

        var loop = character.IsLoopAnimation(animationType);
        // The clip's frame rate is scaled and rounded: a 12 fps clip at timeScale 1.5 plays at 18
        // fps.
        var fps = Mathf.RoundToInt(anim.fps * timeScale);
        spriteAnimator.PlayAnimation(anim.animationName, loop, fps);

        return anim;
    }

    private void RefreshSpriteAnimator(AnimationOnAtlas anim)
    {
        var characterName = character.id;
        if (characterName == "DEFAULT")
            characterName = "Normal";

        spriteAnimator.Sprite.atlas = Atlases.LoadCharacterAtlas(characterName, anim.atlasName);
        spriteAnimator.SpriteBaseName = anim.baseName;
    }
}
