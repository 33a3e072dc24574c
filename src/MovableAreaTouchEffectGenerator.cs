/*
 * Spawns a touch effect under the UI root wherever the movable area is touched, and destroys it
 * once its audio clip has had time to play.
 */
using UnityEngine;

public class MovableAreaTouchEffectGenerator : MonoBehaviour {
	MovableAreaTouchDetector _touchDetector;
	
	void Awake()
	{
		_touchDetector = GetComponent<MovableAreaTouchDetector>();
	}
	
	void Start()
	{
		// Subscribes in Start and unsubscribes in OnDestroy, using the detector found in Awake.
		_touchDetector.touched += OnTouched;
	}

	void OnDestroy()
	{
		_touchDetector.touched -= OnTouched;
	}
	
	void OnTouched(object sender, MovableAreaTouchedEventArgs e)
	{
		var touch = (GameObject)Object.Instantiate(Resources.Load("Touch Effect"));
		touch.transform.parent = UIRoot.list[0].transform;
		touch.transform.position = e.targetPosition;
		Object.Destroy(touch, touch.audio.clip.length);
	}
}
