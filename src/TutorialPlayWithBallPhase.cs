/*
 * Tutorial phase 40, on Home, with the field, shop and collection buttons locked. The arrow points
 * above the basket until the carrot count drops below its value on entry. Then Update hides the
 * arrow, locks basket touches and schedules a second dialog once, 2.0 later; closing that dialog
 * moves to phase 45. Exit releases the basket lock, unlocks the buttons, cancels the pending
 * dialog and closes the one shown.
 */
using System.Collections;
using UnityEngine;

public class TutorialPlayWithBallPhase : MonoBehaviour, IState, ITutorialPhase
{
    private EventScheduler _scheduler;

    /// <summary>
    /// 順序
    /// </summary>
    public int order{get {return 40;}}

    private TutorialDialog _dialog;
    private int _initialCarrots;

    /// <summary>
    /// ScreenManagerのキャッシュ
    /// </summary>
    private static ScreenManager screenManager { get { return ScreenManager.finder.cached; } }

    /// <summary>
    /// TutorialArrowのキャッシュ
    /// </summary>
    /// <value>TutorialArrowのキャッシュ</value>
    private static TutorialArrow tutorialArrow { get { return TutorialArrow.finder.cached; } }

    /// <summary>
    /// LevelUpDialogManagerキャッシュ
    /// </summary>
    /// <value>LevelUpDialogManagerキャッシュ</value>
    private static LevelUpDialogManager levelUpDialogManager { get { return LevelUpDialogManager.finder.cached; } }

    /// <summary>
    /// ICountableItemsDataのキャッシュ
    /// </summary>
    /// <value>ICountableItemsDataのキャッシュ</value>
    private static ICountableItemsData countableItemsData { get { return DataFinder.Cached<ICountableItemsData>(); } }

    /// <summary>
    /// 状態に入る
    /// </summary>
    /// <param name="parameters">状態のパラメータ</param>
    public void OnEnter(Hashtable parameters)
    {
        // Clearing the handle on entry lets a new entry schedule the second dialog again.
        _showSecondDialog = null;
        if (screenManager.stateManager.currentStateName != "Home")
        {
            screenManager.GoTo("Home");
        }

        TutorialHelper.fieldButton.cached.ChangeState("Locked", null);
        TutorialHelper.shopButton.cached.ChangeState("Locked", null);
        TutorialHelper.collectionButton.cached.ChangeState("Locked", null);

        // Spending carrots below this count tells Update the player has acted. For example, 30 on
        // entry and 29 afterwards leaves the first branch.
        _initialCarrots = RabbitCountableItems.Carrots(countableItemsData).count;

        _dialog = DialogManager.finder.cached.ShowDialog<TutorialDialog>();
        _dialog.message.key = "TUTORIAL_PLAY_WITH_BALL";
    }

    /// <summary>
    /// 状態から出る
    /// </summary>
    public void OnExit()
    {
        Basket.finder.cached.touchLocker.Unlock(this);

        TutorialHelper.fieldButton.cached.ChangeState("Unlocked", null);
        TutorialHelper.shopButton.cached.ChangeState("Unlocked", null);
        TutorialHelper.collectionButton.cached.ChangeState("Unlocked", null);

        // Cancelling keeps a pending second dialog from appearing after the phase is left.
        _scheduler.CancelAllEvents();

        if (_dialog)
            _dialog.dialog.Close();
    }

    /// <summary>
    /// アウェイク
    /// </summary>
    private void Awake()
    {
        _scheduler = gameObject.AddComponent<EventScheduler>();
    }

    /// <summary>
    /// アップデート
    /// </summary>
    private void Update()
    {
        if (screenManager.stateManager.currentStateName == "Home" && RabbitCountableItems.Carrots(countableItemsData).count >= _initialCarrots)
        {
            tutorialArrow.ShowWithSnap("Basket", Vector3.up * 80f);
        }
        else
        {
            tutorialArrow.Hide();
            // This branch also runs when the screen is not Home. The null check schedules the
            // dialog only once per entry, while the hide and the lock repeat every frame.
            Basket.finder.cached.touchLocker.Lock(this);
            if (_showSecondDialog == null)
                _showSecondDialog = _scheduler.ScheduleEvent(ShowSecondDialog, 2.0f);
        }
    }

    //================================================================================
    // Helpers
    //================================================================================
    EventScheduler.Event _showSecondDialog;
    /// <summary>
    /// _showSecondDialog holds the scheduled event and stays null until Update first schedules it.
    /// </summary>
    private void ShowSecondDialog()
    {
        _dialog = DialogManager.finder.cached.ShowDialog<TutorialDialog>();
        _dialog.message.key = "TUTORIAL_PLAY_WITH_BALL2";
        _dialog.dialog.closed += (sender, e) =>
            {
                TutorialManager.finder.cached.GoToPhase(45);
            };
    }
}
