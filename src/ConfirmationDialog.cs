/// <summary>
/// A message with OK (OnOK) and Cancel (Close) buttons; isOK tells the closed handlers which one
/// was tapped.
/// </summary>
public class ConfirmationDialog : MessageDialog
{
	private bool _isOK;

	public bool isOK
	{
		get { return _isOK; }
	}

	public void OnOK()
	{
		_isOK = true;
		Close();
	}
}
