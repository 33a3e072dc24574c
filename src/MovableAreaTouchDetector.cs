/*
 * Turns a click on the object into a touched event carrying the world position under the pointer.
 */
using System;

using UnityEngine;

public class MovableAreaTouchDetector : MonoBehaviour {
	public event EventHandler<MovableAreaTouchedEventArgs> touched;
	
	protected virtual void OnTouched(MovableAreaTouchedEventArgs e)
	{
		if (touched != null) {
			touched(this, e);
		}
	}
	
	void OnClick()
	{
		// Uses the first UI camera; the ray origin is the pointer's point on that camera's near
		// plane, then z is flattened to 0.
		var position = UICamera.list[0].camera.ScreenPointToRay(Input.mousePosition).origin;
		position.z = 0;
		OnTouched(new MovableAreaTouchedEventArgs(position));
	}
}
