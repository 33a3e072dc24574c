/*
 * Moves the character toward a target each frame at speed times timeScale units per second,
 * playing Walk while moving. Arrival calls Stop, which plays Idle and runs the callback given to
 * WalkTo; Abort plays Idle without running it.
 */
using System;
using UnityEngine;

public class MovableCharacterWalk : MonoBehaviour
{
    private ICharacter _character;
    private Nullable<Vector3> _targetPos;
    private Action _onStop;

    public float speed = 0.2f;
    public float timeScale = 1.0f;

    public bool isWalking
    {
        get { return _targetPos.HasValue; }
    }

    public void WalkTo(Vector3 position, Action onStop = null)
    {
        _targetPos = position;
        _onStop = onStop;

        _character.GetAnimator().PlayAnimation("Walk", timeScale);
    }

    public void ChangeTarget(Vector3 position)
    {
        if (isWalking)
            _targetPos = position;
    }

    public void Stop()
    {
        _character.GetAnimator().PlayAnimation("Idle");

        // The target and callback are cleared before the callback, so isWalking is false inside it
        // and a walk it starts keeps its own callback.
        _targetPos = null;

        var onStop = _onStop;
        _onStop = null;
        if (onStop != null)
        {
            onStop();
        }
    }

    public void Abort()
    {
        _character.GetAnimator().PlayAnimation("Idle");

        _targetPos = null;
        _onStop = null;
    }

    private void Awake()
    {
        _character = this.GetInterface<ICharacter>();
    }

    private void Update()
    {
        if (isWalking)
        {
            var currentPos = _character.GetTransform().position;
            // The default 0.2 speed at timeScale 1.5 covers 0.3 units per second. Changing
            // timeScale mid-walk changes speed but not the animation's frame rate.
            var move = speed * timeScale * Time.deltaTime;

            _character.GetTransform().position = Vector3.MoveTowards(currentPos, _targetPos.Value, move);

            // The distance is measured from the position before this frame's move, so the stop
            // happens one frame after reaching the target.
            if (Vector3.Distance(currentPos, _targetPos.Value) <= 0.005f)
                Stop();
        }
    }
}
