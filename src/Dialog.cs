using System;
using UnityEngine;

/// <summary>
/// Base of the dialogs DialogManager opens. Close is what the close button's UIButton calls; it
/// closes once, raises closed and destroys the dialog.
/// </summary>
public class Dialog : MonoBehaviour
{
	private bool _isClosed;

	public event EventHandler closed;

	public Dialog dialog
	{
		get { return this; }
	}

	public void Close()
	{
		if (_isClosed)
			return;
		_isClosed = true;

		var manager = GetComponentInParent<DialogManager>();
		if (manager)
			manager.OnDialogClosing(this);

		if (closed != null)
			closed(this, EventArgs.Empty);
		Destroy(gameObject);

		if (manager)
			manager.ShowQueuedDialog();
	}
}
