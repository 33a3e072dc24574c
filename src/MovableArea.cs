/*
 * Treats a collider's bounds as the area things may move in, exposes its touch detector, and picks
 * random points inside it.
 */
using UnityEngine;

public class MovableArea : MonoBehaviour {
	Collider _cachedCollider;
	MovableAreaTouchDetector _touchDetector;

	public static readonly ComponentFinderWithTag<MovableArea> finder = new ComponentFinderWithTag<MovableArea>("MovableArea");
	
	public MovableAreaTouchDetector touchDetector {
		get { return _touchDetector; }
	}

	public Bounds bounds {
		get { return _cachedCollider.bounds; }
	}

	public Vector3 GetRandomPoint()
	{
		// Only x and y are random; z is 0 regardless of the bounds' depth.
		float x = Random.Range(bounds.min.x, bounds.max.x);
		float y = Random.Range(bounds.min.y, bounds.max.y);
		return new Vector3(x, y, 0);
	}
	
	void Awake()
	{
		// Cached in Awake, so bounds and GetRandomPoint rely on Awake having run.
		_cachedCollider = collider;
		_touchDetector = GetComponent<MovableAreaTouchDetector>();
	}
}
