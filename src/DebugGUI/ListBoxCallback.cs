namespace DebugGUI {
	/// <summary>
	/// Called with the option whose button was clicked in a ListBox or ScrollListBox.
	/// </summary>
	public delegate void ListBoxCallback(ListBoxOption option);
}
