/*
 * Computes a point on a path that hops from start to end as a chain of parabolic arcs, each lower
 * and shorter than the last by the bounciness factor. Each arc gets an equal share of t, its
 * horizontal share follows a geometric series, and ParabolicCurve draws it.
 */
using UnityEngine;

public class BounceCurve {
	private Vector3 _startPoint;

	private Vector3 _endPoint;

	private float _height;

	private int _bounceCount;

	private float _bounciness;

	public BounceCurve(
			Vector3 startPoint
		,	Vector3 endPoint
		,	float height
		,	int bounceCount
		,	float bounciness
	) {
		_startPoint = startPoint;
		_endPoint = endPoint;
		_height = height;
		_bounceCount = bounceCount;
		_bounciness = bounciness;
	}

	public Vector3 startPoint {
		get {
			return _startPoint;
		}

		set {
			_startPoint = value;
		}
	}

	public Vector3 endPoint {
		get {
			return _endPoint;
		}

		set {
			_endPoint = value;
		}
	}

	public float height {
		get {
			return _height;
		}

		set {
			_height = value;
		}
	}

	public int bounceCount {
		get {
			return _bounceCount;
		}

		set {
			_bounceCount = value;
		}
	}

	public float bounciness {
		get {
			return _bounciness;
		}

		set {
			_bounciness = value;
		}
	}

	public static Vector3 CurveFunction(
			Vector3 startPoint
		,	Vector3 endPoint
		,	float height
		,	int bounceCount
		,	float bounciness
		,	float t
	) {
		// Geometric sum 1 + b + ... + b^(n-1); with n = 2 and b = 0.5 it is 1.5, so the arcs cover
		// 2/3 and 1/3 of the distance at heights h and h/2.
		var sum = (Mathf.Pow(bounciness, bounceCount) - 1) / (bounciness - 1);

		var firstScale = 0f;
		var lastScale = firstScale;

		var lastCutoff = 0f;
		var cutoff = lastCutoff;

		for (var i = 0; i < bounceCount; i += 1) {
			var bounceHeight = Mathf.Pow(bounciness, i);

			lastCutoff = cutoff;
			cutoff += 1f / bounceCount;

			lastScale = firstScale;
			firstScale += bounceHeight /  sum;

			if (t <= cutoff) {
				var first = Vector3.Lerp(startPoint, endPoint, lastScale);
				var last = Vector3.Lerp(startPoint, endPoint, firstScale);

				// Only the first arc starts at startPoint's height; every arc lands at endPoint.y,
				// and later arcs also start there.
				if (i <= 0) {
					last.y = endPoint.y;
				} else {
					first.y = endPoint.y;
					last.y = endPoint.y;
				}

				// Maps t into the current arc: with n = 2 and t = 0.75, localT = 0.25 / 0.5 = 0.5,
				// that arc's apex.
				var localT = (t - lastCutoff) / (1f / bounceCount);

				return ParabolicCurve.CurveFunction(
						first
					,	last
					,	height * bounceHeight
					,	localT
				);
			}
		}

		// Reached only when t lies past the last cutoff.
		return new Vector3();
	}

	public Vector3 Evaluate(float t) {
		return CurveFunction(_startPoint, _endPoint, _height, _bounceCount, _bounciness, t);
	}
}
