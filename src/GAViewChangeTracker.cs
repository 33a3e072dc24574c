/*
 * Reports every screen state change as an app view named after the new state. A ScreenManager must
 * be on the same object.
 */
using UnityEngine;

public class GAViewChangeTracker : MonoBehaviour
{
    private ScreenManager _screenManager;

    void Awake()
    {
        _screenManager = GetComponent<ScreenManager> ();
        _screenManager.stateManager.stateChanged += (sender, e) => {
            GA.TrackAppview(e.to);
        };
    }
}
