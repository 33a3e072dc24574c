/*
 * Pops a floating effect in: it grows from zero to full scale with an elastic ease over 1 second,
 * drifts up 100 local units per second and is destroyed after 1.5 seconds.
 */
using System.Collections;
using UnityEngine;

public class PPEffect : MonoBehaviour
{
    private Transform _cachedTransform;

    private void Awake()
    {
        _cachedTransform = transform;
    }

    private void Start()
    {
        _cachedTransform.localScale = new Vector3(0, 0, 1);

        var parameters = new Hashtable();
        parameters.Add("scale", Vector3.one);
        parameters.Add("time", 1.0f);
        parameters.Add("easetype", iTween.EaseType.easeOutElastic);
        iTween.ScaleTo(gameObject, parameters);

        Destroy(gameObject, 1.5f);
    }

    private void Update()
    {
        _cachedTransform.localPosition += Vector3.up * 100 * Time.deltaTime;
    }
}
