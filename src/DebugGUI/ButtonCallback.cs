namespace DebugGUI {
	/// <summary>
	/// Called when a Button is clicked.
	/// </summary>
	public delegate void ButtonCallback();
}
