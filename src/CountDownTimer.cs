using System;
using UnityEngine;

/// <summary>
/// Counts a duration down on a clock (Time.time unless another is given). isZero turns true once
/// the duration has passed and stays true until the timer is restarted or reset.
/// </summary>
public class CountDownTimer {
	private Func<float> _time;

	private float _endTime;

	private bool _running;

	public CountDownTimer() : this(null) {
	}

	public CountDownTimer(Func<float> time) {
		_time = time ?? (() => Time.time);
	}

	/// <summary>
	/// Seconds left; 0 when stopped or run out.
	/// </summary>
	public float current {
		get { return _running ? Mathf.Max(0f, _endTime - _time()) : 0f; }
	}

	public bool isZero {
		get { return _running && _time() >= _endTime; }
	}

	/// <summary>
	/// Starts counting down unless the timer is already running.
	/// </summary>
	public void Start(float duration) {
		if (!_running) {
			Restart(duration);
		}
	}

	public void Restart(float duration) {
		_endTime = _time() + duration;
		_running = true;
	}

	/// <summary>
	/// Stops the timer; isZero stays false until it is started again.
	/// </summary>
	public void Reset() {
		_running = false;
	}
}
