using System;

using UnityEngine;

/// <summary>
/// Plays named frame animations on the UISprite of this object through its
/// UISpriteCharacterAnimation. Frames are the atlas sprites named SpriteBaseName + animation name
/// + frame suffix. A non-looping animation disables this component when it finishes.
/// </summary>
public class SpriteAnimator : MonoBehaviour
{
    private UISprite _sprite;
    private UISpriteCharacterAnimation _spriteAnimation;
    private bool _loop;

    public event EventHandler<SpriteAnimatorEventArgs> AnimationLooped;
    public event EventHandler AnimationFinished;

    public string SpriteBaseName { get; set; }

    public UISprite Sprite
    {
        get
        {
            if (!_sprite)
                _sprite = GetComponent<UISprite>();
            return _sprite;
        }
    }

    public UISpriteAnimation SpriteAnimation
    {
        get
        {
            if (!_spriteAnimation)
            {
                _spriteAnimation = GetComponent<UISpriteCharacterAnimation>();
                if (!_spriteAnimation)
                    _spriteAnimation = gameObject.AddComponent<UISpriteCharacterAnimation>();
                _spriteAnimation.AnimationLooped += OnSpriteAnimationLooped;
            }
            return _spriteAnimation;
        }
    }

    public void PlayAnimation(string animationName, bool loop, int fps)
    {
        _loop = loop;
        enabled = true;

        var animation = SpriteAnimation;
        animation.namePrefix = SpriteBaseName + animationName;
        // Rebuilt even for an unchanged prefix, since the atlas may have been swapped.
        animation.RebuildSpriteList();
        animation.framesPerSecond = fps;
        animation.loop = loop;
        animation.ResetToBeginning();
    }

    private void OnSpriteAnimationLooped(object sender, EventArgs e)
    {
        if (AnimationLooped != null)
            AnimationLooped(this, new SpriteAnimatorEventArgs());

        if (_loop)
            return;

        enabled = false;
        if (AnimationFinished != null)
            AnimationFinished(this, EventArgs.Empty);
    }
}
