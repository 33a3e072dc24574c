/*
 * Character state for a touch. It plays the Touched animation, relaxes the squash, can award money
 * with an effect, and plays a one-shot sound. It returns the character to Idle after the animation
 * loops, and OnExit removes the loop hook and aborts the squash.
 */
using UnityEngine;
using System;
using System.Collections;

public class SubCharacterTouchedState : MonoBehaviour, ICharacterState {
	private EventHandler<SpriteAnimatorEventArgs> goToIdle;
	ICharacter ICharacterState.character {
		get { return _character; }
		set { _character = value; }
	}
	private ICharacter _character;

	public void OnEnter (Hashtable parameters)
	{
		AnimationOnAtlas anim = _character.GetAnimator().PlayAnimation("Touched");

		GoToIdleSubsequently (anim);

		_character.GetSquasher ().Unsquash (0.5f);

		// Convert.ToBoolean gives false for a missing key, so 1 money is awarded and saved only
		// when "pp" holds a true value.
		if (Convert.ToBoolean(parameters["pp"])) {
			CountableItemsDataExtensions
				.Money (DataFinder.Cached<ICountableItemsData> ())
				.Acquire (1);
			SaveManager.finder.cached.Save ();
			_character.GetComponent<PPEffectCreator> ().CreateEffect (1);
		}
			
		AudioSource se = ((GameObject) Instantiate(Resources.Load("SE/TouchedSub Sound",
			typeof(GameObject)))).audio;
		// Removes the spawned sound object once its clip has played.
		Destroy (se.gameObject, se.clip.length);
	}

	public void OnExit ()
	{
		AbortGoToIdleSubsequently ();
		_character.GetSquasher ().Abort ();
		_character.GetAnimator ().PlayAnimation("Idle");
	}

	private void GoToIdleSubsequently(AnimationOnAtlas anim) {
		// The immediately invoked factory gives each handler its own counter. Normally two loop
		// events pass before Idle (2, then 1, then 0); when extra is "NO_LOOP", the first loop
		// event triggers it.
		goToIdle = new Func<EventHandler<SpriteAnimatorEventArgs>>(() => {
			int loopCount = 2;
			if (anim.extra == "NO_LOOP") {
				loopCount = 1;
			}
			return (sender, e) => {
				--loopCount;
				if (loopCount <= 0) {
					_character.GetAI().stateManager.ChangeState("Idle");
				}
			};
		})();
		
		_character.GetAnimator ().spriteAnimator.AnimationLooped += goToIdle;
	}
	
	private void AbortGoToIdleSubsequently() {
		// Removal needs the same delegate instance that was added, which is why the handler is
		// kept in a field.
		_character.GetAnimator ().spriteAnimator.AnimationLooped -= goToIdle;
		goToIdle = null;
	}
}
