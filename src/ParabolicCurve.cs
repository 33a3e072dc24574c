/*
 * Gives a point on an arc from start to end by linear interpolation plus a parabolic lift in y
 * that peaks at height halfway along; BounceCurve chains these arcs.
 */
using UnityEngine;

public class ParabolicCurve {
	private Vector3 _startPoint;

	private Vector3 _endPoint;

	private float _height;

	public ParabolicCurve(Vector3 startPoint, Vector3 endPoint, float height) {
		_startPoint = startPoint;
		_endPoint = endPoint;
		_height = height;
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

	public static Vector3 CurveFunction(
			Vector3 startPoint
		,	Vector3 endPoint
		,	float height
		,	float t
	) {
		var value = Vector3.Lerp(startPoint, endPoint, t);

		var middle = (t * 2f) - 1f;
		// factor = 4t(1 - t): 0 at both ends, 1 at t = 0.5, and 0.75 at t = 0.25.
		var factor = 1f - (middle * middle);

		value.y += factor * height;

		return value;
	}

	public Vector3 Evaluate(float t) {
		return CurveFunction(_startPoint, _endPoint, _height, t);
	}
}
