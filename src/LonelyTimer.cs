/*
 * Starts a random 10 to 30 countdown. Whenever the watched state manager is in Idle with the
 * countdown at zero, it switches to Lonely, passing animationName only if set.
 */
using System.Collections;
using UnityEngine;

public class LonelyTimer : MonoBehaviour
{
    public StateManager stateManager;
    public string animationName;

    private CountDownTimer _timer = new CountDownTimer();

    public bool isLonely
    {
        get { return _timer.isZero; }
    }

    public void Restart()
    {
        _timer.Restart(Random.Range(10f, 30f));
    }

    private void Start()
    {
        Restart();
    }

    private void Update()
    {
        if (stateManager.currentStateName == "Idle" && isLonely)
        {
            var parameters = new Hashtable();
            if (!string.IsNullOrEmpty(animationName))
                parameters.Add("animation", animationName);

            stateManager.ChangeState("Lonely", parameters);
        }
    }
}
