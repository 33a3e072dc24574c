/*
 * Plays Touched with a sound and returns to Idle when the animation first loops. OnExit detaches
 * the loop handler and destroys the sound, so leaving early stops the Idle switch.
 */
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

public class TortoiseRecoverState : MonoBehaviour, ICharacterState
{
	EventHandler<SpriteAnimatorEventArgs> goToIdle;

	private GameObject _sound;
	private ICharacter _character;
	
	ICharacter ICharacterState.character { get { return _character; } set { _character = value; } }

	public void OnEnter(Hashtable parameters)
	{
		var anim = _character.GetAnimator().PlayAnimation("Touched");
		GoToIdleSubsequently(anim);
		_sound = (GameObject)Object.Instantiate(Resources.Load("SE/Recover Sound", typeof(GameObject))); 
		
	}

	public void OnExit()
	{
		AbortGoToIdleSubsequently();
		Object.Destroy(_sound);
	}

	void GoToIdleSubsequently(AnimationOnAtlas anim)
	{
		// The Func builds a handler with its own loopCount of 1, so every entry counts afresh. One
		// loop takes it to 0 and triggers Idle.
		goToIdle = new Func<EventHandler<SpriteAnimatorEventArgs>>(() =>
		{
			int loopCount = 1;
			return (sender, e) =>
			{
				loopCount--;
				if (loopCount <= 0)
				{ 
					_character.GetAI().stateManager.ChangeState("Idle");
				}
			};
		}).Invoke();
		
		_character.GetAnimator().spriteAnimator.AnimationLooped += goToIdle;
	}

	void AbortGoToIdleSubsequently()
	{
		_character.GetAnimator().spriteAnimator.AnimationLooped -= goToIdle;
		goToIdle = null;
	}
}
