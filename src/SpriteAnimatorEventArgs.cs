using System;

/// <summary>
/// Sent by SpriteAnimator at the end of every pass of an animation.
/// </summary>
public class SpriteAnimatorEventArgs : EventArgs
{
}
