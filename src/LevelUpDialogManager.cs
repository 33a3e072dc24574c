/*
 * Shows level-up dialogs one at a time and holds later requests in a queue. Each close of the
 * current dialog runs the next queued request. When a dialog closes with nothing queued,
 * allDialogsClosed is raised with that dialog.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class LevelUpDialogManager : MonoBehaviour {
	LevelUpDialog _current;
	CharacterMetadata _lastCharacter;
	/// <summary>
	/// Deferred ShowDialog calls; QueueDialog adds to it, and OnDialogClosed runs one per close.
	/// </summary>
	Queue<Action> _queue = new Queue<Action>();

	public static readonly ComponentFinderWithTag<LevelUpDialogManager> finder = new ComponentFinderWithTag<LevelUpDialogManager>("LevelUpDialogManager");
	
	public event EventHandler dialogOpened;
	public event EventHandler<AllLevelUpDialogsClosedEventArgs> allDialogsClosed;

	public CharacterMetadata lastCharacter {
		get { return _lastCharacter; }
	}

	public bool isDialogShowing {
		// True while a dialog is open or anything is queued, so callers can tell a sequence is
		// still running.
		get { return _current || _queue.Count >= 1; }
	}

	public LevelUpDialog ShowDialog(CharacterMetadata character, LevelUpMessageType messageType)
	{
		// A direct call while a dialog is open is dropped and returns null; QueueDialog defers
		// instead.
		if (_current) {
			return null;
		}

		_lastCharacter = character;
		_current = DialogManager.finder.cached.ShowDialog<LevelUpDialog>();
		// This subscription is what advances the queue.
		_current.GetComponent<Dialog>().closed += OnDialogClosed;
		_current.hamster.character = character;
		_current.hamster.PlayAnimation("Idle");
		_current.messageType = messageType;
		OnDialogOpened(EventArgs.Empty);
		return _current;
	}

	public void QueueDialog(CharacterMetadata character, LevelUpMessageType messageType)
	{
		// Queuing alone shows nothing; a queued request runs only when a shown dialog closes.
		_queue.Enqueue(() => ShowDialog(character, messageType));
	}

	public void CloseDialog()
	{
		if (_current) {
			_current.GetComponent<Dialog>().Close();
			_current = null;
		}
	}

	protected virtual void OnDialogOpened(EventArgs e)
	{
		if (dialogOpened != null) {
			dialogOpened(this, e);
		}
	}

	protected virtual void OnAllDialogsClosed(AllLevelUpDialogsClosedEventArgs e)
	{
		if (allDialogsClosed != null) {
			allDialogsClosed(this, e);
		}
	}
	
	void OnDialogClosed(object sender, EventArgs e)
	{
		if (_queue.Count > 0) {
			// Cleared first, or ShowDialog's guard would reject the dequeued call.
			_current = null;
			_queue.Dequeue()();
		} else {
			// The dialog is passed before clearing, so handlers can read its message type.
			OnAllDialogsClosed(new AllLevelUpDialogsClosedEventArgs(_current));
			_current = null;
		}
	}
}

public class AllLevelUpDialogsClosedEventArgs : EventArgs {
	LevelUpDialog _lastModal;

	public AllLevelUpDialogsClosedEventArgs(LevelUpDialog lastModal)
	{
		_lastModal = lastModal;
	}

	public LevelUpDialog lastModal {
		get { return _lastModal; }
	}
}
