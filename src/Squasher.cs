using System.Collections;
using UnityEngine;

/// <summary>
/// Squashes this transform flat and wide, then springs it back to its original scale with an
/// elastic scale tween.
/// </summary>
public class Squasher : MonoBehaviour
{
    private Vector3 _originalScale;

    private void Awake()
    {
        _originalScale = transform.localScale;
    }

    /// <summary>
    /// Squash(0.1f) gives 110% width and 90% height, held until Unsquash or Abort.
    /// </summary>
    public void Squash(float amount)
    {
        Abort(false);
        transform.localScale = Vector3.Scale(_originalScale, new Vector3(1f + amount, 1f - amount, 1f));
    }

    public void Unsquash(float time)
    {
        Abort(false);
        iTween.ScaleTo(gameObject, new Hashtable {
            { "name", "squash" },
            { "scale", _originalScale },
            { "time", time },
            { "easetype", iTween.EaseType.easeOutElastic }
        });
    }

    /// <summary>
    /// Stops the tween; with true the original scale is restored, with false the current one kept.
    /// </summary>
    public void Abort(bool restore = true)
    {
        iTween.StopByName(gameObject, "squash");
        if (restore)
            transform.localScale = _originalScale;
    }
}
