/*
 * Scrolls a cloud horizontally from its starting x at speed units per second of its own clock.
 * That clock runs ten times faster while a fever is running. The x value wraps to stay roughly
 * within -1000 to 1000.
 */
using UnityEngine;

public class Cloud : MonoBehaviour {

    public float speed = 100f;

    private Transform _cachedTransform;
    private float _initialX;
    private CountUpTimer _timer;
    private float _t;

    private static float timeScale {
        get { return FeverManager.finder.cached.isRunning ? 10f : 1f; }
    }

    void Awake() {
        _cachedTransform = transform;
        _initialX = _cachedTransform.position.x;
    }

    void Start() {
        // The timer is built over _t, which Update advances by scaled frame time.
        _timer = CountUpTimer.StartNew(() => _t);
    }

    void Update() {
        _t = _t + Time.deltaTime * timeScale;
        var x = _initialX;
        x = x + speed * _timer.elapsed;
        // This step subtracts the nearest multiple of 2000 from x. For example, x = 1300 gives
        // round(0.65) = 1, so x becomes -700.
        x = x - Mathf.RoundToInt(x / 2000f) * 2000f;
        _cachedTransform.localPosition = _cachedTransform.localPosition.ReplaceX(x);
    }

}
