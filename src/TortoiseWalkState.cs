/*
 * Walks the character to the targetPosition parameter at time scale 1.5, returns to Idle on
 * arrival, and may schedule a Tumble along the way. OnExit aborts the walk, restores time scale 1,
 * cancels the tumble and destroys the sound.
 */
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

public class TortoiseWalkState : MonoBehaviour, ICharacterState
{
	private GameObject _sound;
	private EventScheduler _scheduler;
	EventScheduler.Event _tumble;
	private ICharacter _character;
	

	ICharacter ICharacterState.character { get { return _character; } set { _character = value; } }
	
	void Awake()
	{
		_scheduler = gameObject.AddComponent<EventScheduler>();
	}

	public void OnEnter(Hashtable parameters)
	{
		// The parameters must hold a Vector3 under targetPosition, or this cast fails.
		Vector3 targetPosition = (Vector3)parameters["targetPosition"];
		_character.GetWalk().timeScale = 1.5F;
		_character.GetWalk().WalkTo(targetPosition, OnStop);
		if (ShouldTumble()) EnqueueTumble();
		
		_sound = (GameObject)Instantiate(Resources.Load("SE/Walk Sound", typeof(GameObject))); 
	}

	public void OnExit()
	{
		_character.GetWalk().Abort();
		_character.GetWalk().timeScale = 1F;
		CancelTumble();
		Destroy(_sound);
	}

	bool ShouldTumble()
	{
		// About a 40 percent chance; the tumble then comes 0.5 to 1 scheduler units after entry.
		float rand = UnityEngine.Random.Range(0F, 1F);
		return rand <= 0.4F;
	}

	void OnStop()
	{
		_character.GetAI().stateManager.ChangeState("Idle");
	}

	void EnqueueTumble()
	{
		_tumble = _scheduler.ScheduleEvent(Tumble, UnityEngine.Random.Range(0.5F, 1F));
	}

	void CancelTumble()
	{
		_scheduler.CancelEvent(_tumble);
	}

	void Tumble()
	{
		_character.GetAI().stateManager.ChangeState("Tumble");
	}
}
