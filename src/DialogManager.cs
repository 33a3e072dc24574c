using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens dialogs from the prefabs at Resources "Dialogs/" + the dialog's class name, under this
/// object. A dialog shown while another is open goes on top of it; queued dialogs wait until no
/// dialog is open and are shown one at a time.
/// </summary>
public class DialogManager : MonoBehaviour
{
	public static readonly ComponentFinderWithTag<DialogManager> finder = new ComponentFinderWithTag<DialogManager>("DialogManager");

	private List<Dialog> _dialogs = new List<Dialog>();
	private Queue<Action> _queue = new Queue<Action>();

	/// <summary>
	/// The topmost open dialog, or null.
	/// </summary>
	public Dialog current
	{
		get { return _dialogs.Count > 0 ? _dialogs[_dialogs.Count - 1] : null; }
	}

	public T ShowDialog<T>(Hashtable parameters = null) where T : Component
	{
		var dialog = (GameObject)Instantiate(Resources.Load("Dialogs/" + typeof(T).Name, typeof(GameObject)));
		dialog.transform.parent = transform;
		// In front of the screens, and each dialog in front of the ones already open.
		dialog.transform.localPosition = new Vector3(0f, 0f, -10f * _dialogs.Count);
		dialog.transform.localScale = Vector3.one;
		_dialogs.Add(dialog.GetComponent<Dialog>());
		return dialog.GetComponent<T>();
	}

	/// <summary>
	/// Shows the dialog at once if none is open, otherwise when all open ones have closed; onShown
	/// sets it up.
	/// </summary>
	public void QueueDialog<T>(Hashtable parameters, Action<T> onShown) where T : Component
	{
		_queue.Enqueue(() => onShown(ShowDialog<T>(parameters)));
		ShowQueuedDialog();
	}

	/// <summary>
	/// Called by a closing dialog before its closed handlers run.
	/// </summary>
	public void OnDialogClosing(Dialog dialog)
	{
		_dialogs.Remove(dialog);
	}

	/// <summary>
	/// Called by a closing dialog after its closed handlers ran, which may have opened another one.
	/// </summary>
	public void ShowQueuedDialog()
	{
		if (_dialogs.Count == 0 && _queue.Count > 0)
			_queue.Dequeue()();
	}
}
