/*
 * Animates a heart that rises while swaying sideways, then removes it half a second after Start.
 */
using UnityEngine;

public class Heart : MonoBehaviour {
	const float duration = 0.5f;
	
	float _baseAngle;
	CountUpTimer _timer = new CountUpTimer();
	
	void Start() {
		_baseAngle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
		_timer.Start();
		
		// Destroys the parent object, so the whole effect goes with it.
		Object.Destroy(transform.parent.gameObject, duration);
	}
	
	void Update() {
		var position = transform.localPosition;
		// One sway cycle per second; the amplitude grows from 50 to 200 units over the duration,
		// e.g. at 0.25 s the factor is 0.25 + 0.5 = 0.75, giving 150.
		position.x = Mathf.Sin(_baseAngle + 2 * Mathf.PI * _timer.elapsed) * 200 * Mathf.Clamp01(0.25f + _timer.elapsed / duration);
		position.y += 1000 * Time.deltaTime;
		transform.localPosition = position;
	}
}
