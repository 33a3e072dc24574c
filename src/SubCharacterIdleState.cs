/*
 * Plays Idle and, once a random 1 to 2 countdown started on entry runs out, switches the AI to
 * Walk toward a random point in the movable area.
 */
using System.Collections;
using UnityEngine;

public class SubCharacterIdleState : MonoBehaviour, ICharacterState
{
    private ICharacter _character;
    private CountDownTimer _randomWalkTimer = new CountDownTimer();

    ICharacter ICharacterState.character
    {
        set { _character = value; }
        get { return _character; }
    }

    public void OnEnter(Hashtable parameters)
    {
        _character.GetAnimator().PlayAnimation("Idle");
        _randomWalkTimer.Restart(Random.Range(1f, 2f));
    }

    public void OnExit()
    {
        _character.GetAnimator().PlayAnimation("Idle");
        _randomWalkTimer.Reset();
    }

    private void Update()
    {
        // Polled every frame; each entry restarts the countdown with a new random length, and exit
        // resets it.
        if (_randomWalkTimer.isZero)
        {
            var stateManager = _character.GetAI().stateManager;
            var parameter = new Hashtable() {
                {"targetPosition", MovableArea.finder.cached.GetRandomPoint()}
            };
            stateManager.ChangeState("Walk", parameter);
        }
    }
}
