/*
 * Reacts to a touch: faces left, plays Touched, unsquashes, optionally grants 1 money with a +1 PP
 * effect, and plays a sound. A handler on the animation's loop event then returns the AI to Idle.
 * Exit removes that handler, aborts the squash and plays Idle.
 */
using System;
using System.Collections;
using UnityEngine;

public class CharacterTouchedState : MonoBehaviour, ICharacterState
{
    private EventHandler<EventArgs> goToIdle;
    private ICharacter _character;

    ICharacter ICharacterState.character
    {
        set { _character = value; }
        get { return _character; }
    }

    public void OnEnter(Hashtable parameters)
    {
        _character.GetFlip().SetLeft();
        var anim = _character.GetAnimator().PlayAnimation("Touched");
        GoToIdleSubsequently(anim);

        _character.GetSquasher().Unsquash(0.5f);

        // A missing "pp" key reads as null, which Convert.ToBoolean turns into false, so no reward
        // is given.
        if (Convert.ToBoolean(parameters["pp"]))
        {
            DataFinder.Cached<ICountableItemsData>().Money().Acquire(1);
            SaveManager.finder.cached.Save();

            _character.GetComponent<PPEffectCreator>().CreateEffect(1);
        }

        var sound = Instantiate(Resources.Load("SE/Touched Sound", typeof(GameObject))) as GameObject;
        Destroy(sound, sound.audio.clip.length);
    }

    public void OnExit()
    {
        AbortGoToIdleSubsequently();
        
        _character.GetSquasher().Abort(true);
        _character.GetAnimator().PlayAnimation("Idle");
    }

    private void GoToIdleSubsequently(AnimationOnAtlas anim)
    {
        // The immediately invoked factory gives each entry its own loopCount. The handler goes to
        // Idle on the second loop event, or on the first when the clip's extra is "NO_LOOP".
        goToIdle = new Func<EventHandler<EventArgs>>(() => {
            var loopCount = 2;
            if (anim.extra == "NO_LOOP")
                loopCount = 1;

            return (object sender, EventArgs e) => {
                loopCount--;
                if (loopCount > 0)
                    return;

                _character.GetAI().stateManager.ChangeState("Idle");
            };
        })();
        var spriteAnimation = _character.GetAnimator().spriteAnimator.SpriteAnimation as UISpriteCharacterAnimation;
        spriteAnimation.AnimationLooped += goToIdle;
    }

    private void AbortGoToIdleSubsequently()
    {
        var spriteAnimation = _character.GetAnimator().spriteAnimator.SpriteAnimation as UISpriteCharacterAnimation;
        // Removal works because the same delegate instance was kept in goToIdle.
        spriteAnimation.AnimationLooped -= goToIdle;
        goToIdle = null;
    }
}
