/*
 * Character state that plays a reaction when the character is touched. On entry it plays the
 * "Touched" animation and unsquashes the character. It also spawns five hearts, grants 10 money
 * and saves immediately, creates the reward effect and plays a one-shot sound. One second after
 * entry it asks the AI to switch to Idle. The character property must be assigned before OnEnter
 * runs. OnExit cancels any pending hearts or the pending switch, so they do not fire after the
 * state has been left.
 */
using UnityEngine;
using System.Collections;
using System;

public class CharacterWakeUpState : MonoBehaviour, ICharacterState {

    private EventScheduler _scheduler;
    private ICharacter _character;

    ICharacter ICharacterState.character {
        get { return _character; }
        set { _character = value; }
    }

    void Awake() {
        // The scheduler is added as a component on this object, so its pending events belong to
        // this state.
        _scheduler = gameObject.AddComponent<EventScheduler>();
    }

    public void OnEnter(Hashtable parameters) {
        _character.GetAnimator().PlayAnimation("Touched", 1.0f);
        _character.GetSquasher().Unsquash(0.5f);

        _scheduler.ScheduleEvent(() => {
            _character.GetAI().stateManager.ChangeState("Idle");
        }, 1.0f);

        // The delays are 0, 0.1, 0.2, 0.3 and 0.4 seconds, so every heart appears before the
        // switch to Idle at one second.
        for (int i = 0; i < 5; i++) {
            _scheduler.ScheduleEvent(() => {
                CreateHeart();
            }, 0.1f * i);
        }

        DataFinder.Cached<ICountableItemsData>().Money().Acquire(10);
        SaveManager.finder.cached.Save();

        _character.GetComponent<PPEffectCreator>().CreateEffect(10, null);

        var sound = (GameObject)Instantiate(Resources.Load("SE/Delighted Sound", typeof(GameObject)));
        // The spawned sound object removes itself once its clip has had time to play.
        Destroy(sound, sound.audio.clip.length);
    }

    public void OnExit() {
        _scheduler.CancelAllEvents();
        _character.GetSquasher().Abort(true);
        _character.GetAnimator().PlayAnimation("Idle", 1.0f);
    }

    /// <summary>
    /// Each heart is parented under the first UI root and placed 0.2 units above the character. It
    /// gets a random uniform x/y scale between 0.5 and 1, with z scale 1.
    /// </summary>
    void CreateHeart() {
        var heart = (GameObject)Instantiate(Resources.Load("Heart", typeof(GameObject)));
        var scale = UnityEngine.Random.Range(0.5f, 1.0f);
        heart.transform.parent = UIRoot.list[0].transform;
        heart.transform.position = _character.GetTransform().position + Vector3.up * 0.2f;
        heart.transform.localScale = new Vector3(scale, scale, 1f);
    }

}
