using System;
using UnityEngine;

/// <summary>
/// A fever starts with each instant boost and lasts duration seconds: the sheep god's 10 s on stage
/// plus its 1 s setting tween.
/// </summary>
public class FeverManager : MonoBehaviour
{
    public static readonly ComponentFinderWithTag<FeverManager> finder = new ComponentFinderWithTag<FeverManager>("FeverManager");

    public float duration = 11f;

    private CountDownTimer _timer = new CountDownTimer();

    public event EventHandler feverStarted;
    public event EventHandler feverFinished;

    public bool isRunning { get; private set; }

    private void Start()
    {
        InstantBoostManager.finder.cached.boostStarted += OnBoostStarted;
    }

    private void OnDestroy()
    {
        var boostManager = InstantBoostManager.finder.Cached(true);
        if (boostManager)
            boostManager.boostStarted -= OnBoostStarted;
    }

    private void Update()
    {
        if (isRunning && _timer.isZero)
        {
            isRunning = false;
            _timer.Reset();
            if (feverFinished != null)
                feverFinished(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A boost during a fever extends it to a full duration from now.
    /// </summary>
    private void OnBoostStarted(object sender, EventArgs e)
    {
        _timer.Restart(duration);
        if (isRunning)
            return;

        isRunning = true;
        if (feverStarted != null)
            feverStarted(this, EventArgs.Empty);
    }
}
