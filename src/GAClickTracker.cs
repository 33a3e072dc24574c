/*
 * Sends a tracking event on each click with the configured category and action and an empty label.
 */
using UnityEngine;

public class GAClickTracker : MonoBehaviour
{
    public string category;
    public string action;

    void OnClick()
    {
        GA.TrackEvent (category, action, string.Empty);
    }
}
