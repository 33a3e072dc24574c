using System;
using System.Collections;
using System.Linq;

using UnityEngine;

/// <summary>
/// Runs one state at a time. States are game objects named after the state, by default the
/// children of this object, each holding an IState; only the current one is active.
/// </summary>
public class StateManager : MonoBehaviour {
	GameObject[] _states;

	GameObject _current;

	string _lastStateName;

	public event EventHandler<StateChangedEventArgs> stateChanged;

	/// <summary>
	/// Replaces the child lookup; the given states are deactivated until entered.
	/// </summary>
	public GameObject[] states {
		get { return _states; }
		set {
			_states = value;
			foreach (var state in _states) {
				state.SetActive(state == _current);
			}
		}
	}

	public GameObject current {
		get { return _current; }
	}

	public string currentStateName {
		get { return _current ? _current.name : null; }
	}

	public string lastStateName {
		get { return _lastStateName; }
	}

	public GameObject GetState(string stateName) {
		if (_states != null) {
			return _states.FirstOrDefault(state => state.name == stateName);
		}

		var child = transform.Find(stateName);
		return child ? child.gameObject : null;
	}

	/// <summary>
	/// Exits the current state and enters the named one, activating its game object first so its
	/// Awake has run. Returns the new state, or null when there is no such state or it is already
	/// the current one.
	/// </summary>
	public GameObject ChangeState(string stateName, Hashtable parameters = null) {
		var next = GetState(stateName);
		if (!next || next == _current) {
			return null;
		}

		var from = currentStateName;
		if (_current) {
			var exiting = _current;
			var state = exiting.GetComponent(typeof(IState)) as IState;
			if (state != null) {
				state.OnExit();
			}
			exiting.SetActive(false);
			_lastStateName = from;
		}

		_current = next;
		next.SetActive(true);
		var entering = next.GetComponent(typeof(IState)) as IState;
		if (entering != null) {
			entering.OnEnter(parameters ?? new Hashtable());
		}

		if (stateChanged != null) {
			stateChanged(this, new StateChangedEventArgs(from, stateName));
		}

		return next;
	}
}
