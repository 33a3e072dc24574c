/*
 * Moves a character along a parabolic arc to a requested point. JumpTo stores the target and plays
 * the jump animation. Update waits for the named jump sprite frame, builds the curve from the
 * current position and schedules a 0.4-second tween on a scheduler whose clock is the frame count.
 * The tween's update callback samples the curve, and its completion clears state and runs the
 * callback. Abort cancels both the tween and any pending scheduled event.
 */
using UnityEngine;
using System;
using System.Collections;

public class CharacterJump : MonoBehaviour 
{
    private ICharacter _character;
    private EventScheduler _scheduler;

    private Vector3? _targetPosition;
    private Action _onFinished;
    /// <summary>
    /// Separates a requested jump that is still waiting for the animation frame from one whose
    /// tween is already scheduled.
    /// </summary>
    private bool _jumping;
    private ParabolicCurve _curve;

    /// <summary>
    /// Stays true from JumpTo until landing or Abort, including the wait for the animation frame.
    /// </summary>
    public bool isJumping { get { return _targetPosition != null; } }

    public void JumpTo(Vector3 targetPosition, Action onFinished = null)
    {
        // A jump already requested or in flight ignores new requests until it lands or is aborted.
        if (_targetPosition != null)
            return;

        _targetPosition = targetPosition;
        _onFinished = onFinished;
        _character.GetAnimator().PlayAnimation("Jump");
    }

    public void Abort()
    {
        iTween.StopByName(gameObject, "jump");
        _scheduler.CancelAllEvents();
        _character.GetAnimator().PlayAnimation("Idle");
        _targetPosition = null;
        _jumping = false;
    }

    void Awake()
    {
        _character = this.GetInterface<ICharacter>();
        _scheduler = gameObject.AddComponent<EventScheduler>();

        _scheduler.time = () => Time.frameCount;
    }

    void Update()
    {
        if (_targetPosition != null && !_jumping)
        {
            // Only start jumping after played first frame
            if (_character.GetAnimator().spriteAnimator.Sprite.spriteName.EndsWith("Jump1_3"))
            {
                _curve = new ParabolicCurve(_character.GetTransform().position, _targetPosition.Value, 0.2f);

                // Stops any earlier tween named "jump" so two tweens never drive the position at
                // once.
                iTween.StopByName(gameObject, "jump");

                _scheduler.ScheduleEvent(() =>
                {
                    iTween.ValueTo(gameObject, new Hashtable
                    {
                        { "name", "jump" },
                        { "from", 0f },
                        { "to", 1f },
                        { "time", 0.4f },
                        { "easetype", iTween.EaseType.easeOutQuad },
                        { "onupdate", "OnJumpTweenUpdate" },
                        { "oncomplete", "OnJumpTweenComplete" }
                    });
                }, 1f);
    
                // Set as soon as the tween is scheduled, so later frames showing the same sprite
                // do not schedule it again during the delay.
                _jumping = true;
            }
        }
    }

    void OnJumpTweenUpdate(float t)
    {
        // Ease-out makes t grow fastest early, so most of the arc is covered near the start.
        _character.GetTransform().position = _curve.Evaluate(t);
    }

    void OnJumpTweenComplete()
    {
        // State is cleared before the callback, so onFinished can start another jump with JumpTo.
        _targetPosition = null;
        _jumping = false;

        if (_onFinished != null)
            _onFinished();
    }
}
