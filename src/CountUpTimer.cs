using System;
using UnityEngine;

/// <summary>
/// Measures the seconds since it was started on a clock (Time.time unless another is given).
/// </summary>
public class CountUpTimer {
	private Func<float> _time;

	private float _startTime;

	private bool _running;

	public CountUpTimer() : this(null) {
	}

	public CountUpTimer(Func<float> time) {
		_time = time ?? (() => Time.time);
	}

	public static CountUpTimer StartNew(Func<float> time) {
		var timer = new CountUpTimer(time);
		timer.Start();
		return timer;
	}

	/// <summary>
	/// 0 until started.
	/// </summary>
	public float elapsed {
		get { return _running ? _time() - _startTime : 0f; }
	}

	/// <summary>
	/// Starts measuring unless already running.
	/// </summary>
	public void Start() {
		if (!_running) {
			Restart();
		}
	}

	public void Restart() {
		_startTime = _time();
		_running = true;
	}
}
