using System;

public class StateChangedEventArgs : EventArgs {
	private string _from;

	private string _to;

	public StateChangedEventArgs(string from, string to) {
		_from = from;
		_to = to;
	}

	/// <summary>
	/// The state left; null for the first state.
	/// </summary>
	public string from {
		get { return _from; }
	}

	public string to {
		get { return _to; }
	}
}
