using System.Collections;
using UnityEngine;

/// <summary>
/// Builds the main character's state machine from a prefab and starts it in Idle. A press squashes
/// the character; the release rewards it, waking it up if it was lonely.
/// </summary>
public class RabbitAI : MonoBehaviour, ICharacterAI
{
	private Character _character;
	private StateManager _stateManager;
	private LonelyTimer _lonelyTimer;
	private bool _wasLonely;

	public StateManager stateManager { get { return _stateManager; } }

	void Awake()
	{
		// Character.Awake adds this component, so the states get their character before any state is
		// entered.
		_character = GetComponent<Character>();

		_stateManager = (StateManager)Instantiate(Resources.Load("Rabbit App/Character States", typeof(StateManager)));
		_stateManager.transform.parent = transform;
		_stateManager.transform.localScale = Vector3.one;

		foreach (ICharacterState characterState in _stateManager.GetInterfacesInChildren<ICharacterState>())
		{
			characterState.character = _character;
		}

		// The LonelyTimer on the prefab's root watches this state machine; a touch restarts it.
		_lonelyTimer = _stateManager.GetComponent<LonelyTimer>();
	}

	void Start()
	{
		_character.animator.character = CharacterManager.finder.cached.current;
		_stateManager.ChangeState("Idle");
	}

	void OnPress(bool pressed)
	{
		if (pressed)
		{
			_wasLonely = _stateManager.currentStateName == "Lonely";
			_lonelyTimer.Restart();
			_stateManager.ChangeState("Squash");
		}
		else if (_wasLonely)
		{
			_stateManager.ChangeState("WakeUp");
		}
		else
		{
			_stateManager.ChangeState("Touched", new Hashtable { { "pp", true } });
		}
	}
}
