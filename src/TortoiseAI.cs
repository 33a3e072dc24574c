/*
 * Drives a sub-character with a state machine loaded from the Tortoise States resource. Awake puts
 * the character at a random point and hands it to each state. Start gives the animator the current
 * sub-character and enters Idle. Touch input switches the state to Squash and Touched.
 */
using System;
using System.Collections;
using UnityEngine;

public class TortoiseAI : MonoBehaviour, ICharacterAI
{
	public static readonly ComponentFinderWithTag<TortoiseAI> finder = new ComponentFinderWithTag<TortoiseAI>("SubCharacter");

	private SubCharacter _character;
	private ICharacterAI _characterAI;
	private StateManager _stateManager;

	public event EventHandler WantsToPlayWithMainCharacter;
	
	public StateManager stateManager { get { return _stateManager; } }

	void Awake()
	{
		InitializeCharacter();
		// Must run after InitializeCharacter, since each state is given _character.
		InitializeStateManager();
	}

	void Start()
	{ 
		InitializeCharacterMetadata();
		SetInitialState();
	}

	void InitializeCharacter()
	{
		_character = GetComponent<SubCharacter>();
		_character.transform.position = MovableArea.finder.cached.GetRandomPoint();
	}

	void InitializeStateManager()
	{
		_stateManager = (StateManager)Instantiate(Resources.Load("Rabbit App/Tortoise States", typeof(StateManager)));
		_stateManager.transform.parent = transform;
		_stateManager.transform.localScale = Vector3.one;
		_stateManager.stateChanged += HandleStateManagerStateChanged;

		// Every ICharacterState under the loaded states receives the character, so their OnEnter
		// calls can reach its animator and AI.
		foreach (ICharacterState characterState in _stateManager.GetInterfacesInChildren<ICharacterState>())
		{
			characterState.character = _character;
		}
	}

	void InitializeCharacterMetadata()
	{
		_character.animator.character = SubCharacterManager.finder.cached.current;
	}

	void SetInitialState()
	{
		_stateManager.ChangeState("Idle");
	}

	void HandleStateManagerStateChanged(object sender, StateChangedEventArgs e)
	{
	}

	void OnPress(bool pressed)
	{
		// A press enters Squash, and a release enters Touched with pp set to false.
		if (pressed)
			_stateManager.ChangeState("Squash");
		else
			_stateManager.ChangeState("Touched", new Hashtable { { "pp", false } });
	}

	void OnWantsToPlayWithMainCharacter()
	{
		var handler = WantsToPlayWithMainCharacter;
		if (handler != null) handler(this, EventArgs.Empty);
	}
}
