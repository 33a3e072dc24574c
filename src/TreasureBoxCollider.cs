/*
 * On release, spawns the Touch Effect at the pointer under the first UI root. The effect is
 * destroyed when its audio clip ends.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class TreasureBoxCollider : MonoBehaviour
{
	private void OnPress(bool pressed)
	{
		if (pressed == false)
		{
			var origin = UICamera.list[0].camera.ScreenPointToRay(Input.mousePosition).origin;
			// Depth is dropped so the effect sits at z 0.
			origin.z = 0;
			
			var localTouchEffect = (GameObject)Object.Instantiate(Resources.Load("Touch Effect"));
			localTouchEffect.transform.parent = UIRoot.list[0].transform;
			localTouchEffect.transform.position = origin;
			localTouchEffect.transform.localScale = Vector3.one;
			Object.Destroy(localTouchEffect, localTouchEffect.audio.clip.length);	
		}
		
	}
}
