using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Shows found-carrot dialogs one after another and tells when the last one has closed.
/// </summary>
public class CarrotDialogManager : MonoBehaviour {
	CarrotDialog _current;
	Queue<Action> _queue = new Queue<Action>();

	public event EventHandler<AllCarrotDialogsClosedEventArgs> allDialogsClosed;

	/// <summary>
	/// Queued while another carrot dialog is open.
	/// </summary>
	public void ShowDialog(FieldItemMetadata metadata, CarrotFoundMessageType messageType)
	{
		if (_current) {
			_queue.Enqueue(() => ShowDialog(metadata, messageType));
			return;
		}

		_current = DialogManager.finder.cached.ShowDialog<CarrotDialog>();
		_current.closed += OnDialogClosed;
		_current.Show(metadata, messageType);
	}

	protected virtual void OnAllDialogsClosed(AllCarrotDialogsClosedEventArgs e)
	{
		if (allDialogsClosed != null) {
			allDialogsClosed(this, e);
		}
	}

	void OnDialogClosed(object sender, EventArgs e)
	{
		var last = _current;
		_current = null;
		if (_queue.Count > 0) {
			_queue.Dequeue()();
		} else {
			OnAllDialogsClosed(new AllCarrotDialogsClosedEventArgs(last));
		}
	}
}
