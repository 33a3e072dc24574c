/*
 * Plays a named sprite animation for a field item, looking it up in the item's metadata and
 * loading the atlas for that item id.
 */
using UnityEngine;

public class FieldItemAnimator : MonoBehaviour
{
    public SpriteAnimator spriteAnimator;
    public FieldItemMetadata metadata;
    
    /// <summary>
    /// 指定したアニメーション情報を再生します。
    /// </summary>
    /// <param name="animationName">アニメーション名</param>
    public void PlayAnimation(string animationName, bool loop = false)
    {
        // First throws InvalidOperationException when no animation has this name, so metadata must
        // be set beforehand.
        var info = metadata.GetAnimation(animationName);
        spriteAnimator.Sprite.atlas = Atlases.LoadFieldItemAtlas(metadata.id, info.atlasName);

        spriteAnimator.SpriteBaseName = info.baseName;
        spriteAnimator.PlayAnimation(info.animationName, loop, info.fps);
    }
}
