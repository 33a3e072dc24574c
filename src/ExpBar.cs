/*
 * Animates an experience bar with iTween, starting each tween through an EventScheduler whose
 * clock is the frame count. Moving forward tweens straight to the target. Moving backward, or
 * passing lap, first fills the bar to 1, and then NextLap runs a second tween from 0 to the
 * target. Each animated call stops any running tween and cancels pending starts, so only the
 * latest request plays.
 */
using System.Collections;
using UnityEngine;

public class ExpBar : MonoBehaviour
{
    public UIProgressBar progressBar;
    /// <summary>
    /// Created in Awake, so ChangeProgress must not run before Awake.
    /// </summary>
    private EventScheduler _scheduler;

    public void ChangeProgress(float progress, bool withoutAnimation = false, bool lap = false)
    {
        if (withoutAnimation)
        {
            progressBar.value = progress;
        }
        else
        {
            iTween.Stop(gameObject);
            _scheduler.CancelAllEvents();
            // For example, 0.3 to 0.7 goes straight. Going from 0.7 to 0.2 instead runs 0.7 to 1,
            // then 0 to 0.2.
            if (!lap && progress >= progressBar.value)
            {
                _scheduler.ScheduleEvent(() =>
                {
                    // iTween finds UpdateProgress by name through "onupdate" and sends it each
                    // interpolated value.
                    iTween.ValueTo(gameObject, new Hashtable()
                    {
                        {"from", progressBar.value},
                        {"to", progress},
                        {"time", 0.5f},
                        {"onupdate", "UpdateProgress"}
                    });
                }, 1);
                
            }
            else
            {
                _scheduler.ScheduleEvent(() =>
                {
                    // "oncomplete" calls NextLap by name, with the final target passed through
                    // "oncompleteparams".
                    iTween.ValueTo(gameObject, new Hashtable()
                    {
                        {"from", progressBar.value},
                        {"to", 1f},
                        {"time", 0.5f},
                        {"onupdate", "UpdateProgress"},
                        {"oncompleteparams", progress},
                        {"oncomplete", "NextLap"}
                    });
                }, 1);
            }
        }
    }

    private void Awake()
    {
        _scheduler = gameObject.AddComponent<EventScheduler>();
        // With this clock, the 1 passed to ScheduleEvent is counted in frames.
        _scheduler.time = () => Time.frameCount;
    }
    
    private void UpdateProgress(float progress)
    {
        progressBar.value = progress;
    }
    
    private void NextLap(float progress)
    {
        // Stops the finished fill tween before the second phase is scheduled.
        iTween.Stop(this.gameObject);
        _scheduler.ScheduleEvent(() =>
        {
            iTween.ValueTo(gameObject, new Hashtable()
            {
                {"from", 0f},
                {"to", progress},
                {"time", 0.5f},
                {"onupdate", "UpdateProgress"}
            });
        }, 1);
    }
}
