using System.Collections;

/// <summary>
/// A state run by StateManager. OnEnter receives the parameters passed to ChangeState.
/// </summary>
public interface IState {
	void OnEnter(Hashtable parameters);

	void OnExit();
}
