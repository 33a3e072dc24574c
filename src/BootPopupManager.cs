/*
 * Schedules a popup check on start and on each resume. Once tutorial progress reaches 100, that
 * check shows the login bonus or, failing that, a review request on the Home screen at level 10 or
 * above. Separately, it counts arrivals at the Home screen in PlayerPrefs. On every fifth counted
 * arrival, starting with the first, it requests the "ComeBackToHome" interstitial when no ad or
 * Tapjoy view is open. Awake must create the scheduler before Start schedules on it.
 */
using UnityEngine;

public class BootPopupManager : MonoBehaviour
{
    private StateManager _interstitialAdStates;
    private EventScheduler _scheduler;
    private EventScheduler.Event _currentEvent;

    /// <summary>
    /// Persisted in PlayerPrefs, but reset to 0 in Start and on resume while no ad state is active,
    /// so the count starts over each launch.
    /// </summary>
    private static int adCount
    {
        get { return PlayerPrefs.GetInt("adCount", 0); }
        set { PlayerPrefs.SetInt("adCount", value); }
    }

    private static LoginBonusManager loginBonusManager
    {
        get { return LoginBonusManager.finder.cached; }
    }

    private static Character character
    {
        get { return Character.finder.cached; }
    }

    private static ScreenManager screenManager
    {
        get { return ScreenManager.finder.cached; }
    }

    private ITutorialData tutorialData
    {
        get { return DataFinder.Cached<ITutorialData>(); }
    }

    private bool canShowInterstitial
    {
        get
        {
            if (tutorialData.progress < 100)
                return false;

            if (_interstitialAdStates.currentStateName != "None")
                return false;

            if (TapjoyManager.finder.cached.isViewOpen)
                return false;

            return true;
        }
    }

    private void Awake()
    {
        _scheduler = gameObject.AddComponent<EventScheduler>();
        // The scheduler's clock is the frame count, so the 1.0 delays used here are measured in
        // frames, not seconds.
        _scheduler.time = () => Time.frameCount;
        _interstitialAdStates = GameObject.FindWithTag("AdMobInterstitials").GetComponent<StateManager>();
    }

    private void Start()
    {
        adCount = 0;

        ScreenManager.finder.cached.stateManager.stateChanged += OnScreenChanged;

        _currentEvent = _scheduler.ScheduleEvent(() => ShowPopup("Boot"), 1.0f);
    }

    private void OnApplicationPause(bool pause)
    {
        // While the interstitial is in "ComeBackToHome", a pause or resume neither resets the
        // counter nor reschedules the popup.
        if (_interstitialAdStates.currentStateName == "ComeBackToHome")
            return;

        if (TreasureBox.finder.cached != null && TreasureBox.finder.cached.DidShowUnityAds)
            return;

        // The counter reset runs before the PurchasableItems check, so resuming on that screen
        // still resets it but schedules no popup.
        if (!pause && _interstitialAdStates.currentStateName == "None")
            adCount = 0;

        if (ScreenManager.finder.cached.stateManager.currentStateName == "PurchasableItems")
            return;

        if (!pause)
        {
            // Cancelling first keeps at most one popup check pending.
            _scheduler.CancelEvent(_currentEvent);
            _currentEvent = _scheduler.ScheduleEvent(() => ShowPopup("Reboot"), 1.0f);
        }

        return;
    }

    private void ShowPopup(string interstitial)
    {
        if (DataFinder.Cached<ITutorialData>().progress < 100)
            return;

        // The login bonus takes precedence; the review request is tried only when no bonus was
        // shown.
        var showLoginBonus = loginBonusManager.CheckLoginBonus();
        if (showLoginBonus)
            return;

        var screenName = screenManager.stateManager.currentStateName;
        if (screenName == "Home" && character.levelManager.level >= 10)
        {
            var showReview = ShowReviewRequest();
            if (showReview)
                return;
        }

        return;
    }

    private bool ShowReviewRequest()
    {
        return ReviewRequestWithReward.finder.cached.ShowIfFirstTime();
    }

    private void ShowInterstitial(string state)
    {
        if (canShowInterstitial)
            _interstitialAdStates.ChangeState(state);

        return;
    }

    private void OnScreenChanged(object sender, StateChangedEventArgs e)
    {
        if (e.to != "Home")
            return;

        if (!canShowInterstitial)
            return;

        // At counter values 0, 5, 10 and so on the ad state is requested; values 1 to 4 only
        // count. The counter advances only when canShowInterstitial passed above.
        if (adCount % 5 == 0)
        {
            ShowInterstitial("ComeBackToHome");
        }

        adCount++;

        return;
    }
}
