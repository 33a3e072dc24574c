/*
 * Plays Trip with a sound and schedules a switch to Recover 1.5 scheduler time units later.
 * Leaving the state cancels that event and destroys the sound.
 */
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

public class TortoiseTumbleState : MonoBehaviour, ICharacterState
{
	private EventScheduler _scheduler;
	private GameObject _sound;

	EventScheduler.Event _recover;
	private ICharacter _character;
	
	ICharacter ICharacterState.character { get { return _character; } set { _character = value; } }

	
	void Awake()
	{
		// Each state object gets its own scheduler, so cancelling here affects only this state's
		// event.
		_scheduler = gameObject.AddComponent<EventScheduler>();
	}

	public void OnEnter(Hashtable parameters)
	{
		_character.GetAnimator().PlayAnimation("Trip");
		GoToRecoverNext();
		_sound = (GameObject)Object.Instantiate(Resources.Load("SE/Tumble Sound", typeof(GameObject))); 
	}

	public void OnExit()
	{
		AbortGoToRecoverNext();
		Object.Destroy(_sound);
	}

	void GoToRecoverNext()
	{
		_recover = _scheduler.ScheduleEvent(GoToRecover, 1.5F);
	}

	void AbortGoToRecoverNext()
	{
		_scheduler.CancelEvent(_recover);
	}

	void GoToRecover()
	{
		_character.GetAI().stateManager.ChangeState("Recover");
	}
}
