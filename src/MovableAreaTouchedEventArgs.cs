/*
 * Carries the world position of a touch on the movable area, with z already set to 0 by the
 * detector.
 */
using System;

using UnityEngine;

public class MovableAreaTouchedEventArgs : EventArgs {
	Vector3 _targetPosition;

	public MovableAreaTouchedEventArgs(Vector3 targetPosition)
	{
		_targetPosition = targetPosition;
	}

	public Vector3 targetPosition {
		get { return _targetPosition; }
	}
}
