/*
 * Makes a field item wander. It idles for a random 1 to 10 seconds, then picks a nearby point
 * around its parent's position. It faces that point by flipping its x scale and moves toward it at
 * 0.04 units per second. Within 0.01 units it plays the idle animation and restarts the wait.
 */
using UnityEngine;

public class SheepRandomWalker : MonoBehaviour {

	public FieldItem item;
	public string idleAnimationName;
	public string walkAnimationName;

	private CountDownTimer _timer = new CountDownTimer();
	private Vector3? _targetPoint;

	public void RestartTimer() {
		_timer.Restart(UnityEngine.Random.Range(1f, 10f));
	}

	public void Stop() {
		_timer.Reset();
		_targetPoint = null;
	}

	void Update() {
		if (_targetPoint == null) {
			if (_timer.isZero) {
				// Targets lie within ±0.1 in x and ±0.05 in y of the parent's position.
				_targetPoint = item.transform.parent.position + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.05f, 0.05f), 0f);
				item.animator.PlayAnimation(walkAnimationName, true);

				var direction = (_targetPoint.Value - item.transform.position);
				// Moving left, or straight up or down, keeps x scale at 1; moving right mirrors
				// the item to -1.
				if (direction.x <= 0f) {
					item.transform.localScale = item.transform.localScale.ReplaceX(1f);
				} else {
					item.transform.localScale = item.transform.localScale.ReplaceX(-1f);
				}
			}
		} else {
			var direction = (_targetPoint.Value - item.transform.position);
			// A squared distance of 0.0001 means arriving within 0.01 units. For example, a point
			// 0.008 away counts as reached.
			if (direction.sqrMagnitude <= 0.0001f) {
				_targetPoint = null;
				item.animator.PlayAnimation(idleAnimationName);
				RestartTimer();
			} else {
				item.transform.position += direction.normalized * 0.04f * Time.deltaTime;
			}
		}
	}

}
