/*
 * Carries the carrot dialog that closed last once CarrotDialogManager's queue is empty.
 */
using System;

public class AllCarrotDialogsClosedEventArgs : EventArgs {
	CarrotDialog _lastModal;

	public AllCarrotDialogsClosedEventArgs(CarrotDialog lastModal)
	{
		_lastModal = lastModal;
	}

	public CarrotDialog lastModal {
		get { return _lastModal; }
	}
}
