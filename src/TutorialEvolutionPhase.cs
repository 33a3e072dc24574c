/*
 * Tutorial phase 60. It sets the basket's cage item to "R1", saves, locks the field, shop and
 * collection buttons, and shows the first evolution dialog. While the Home screen is up and the
 * current character is not "Clown", the arrow points above the basket. When the screen changes
 * from CharacterDetail back to Home, a second dialog opens, and closing it moves to phase 90, the
 * login bonus phase. Exit unsubscribes from screen changes, unlocks the three buttons, cancels
 * scheduled events and closes whichever dialog was shown last.
 */
using System.Collections;
using UnityEngine;

public class TutorialEvolutionPhase : MonoBehaviour, IState, ITutorialPhase
{
    /// <summary>
    /// 順序
    /// </summary>
    public int order{get {return 60;}}

    /// <summary>
    /// ScreenManagerのキャッシュ
    /// </summary>
    private static ScreenManager screenManager { get { return ScreenManager.finder.cached; } }

    /// <summary>
    /// これTutorialArrowキャッシュ
    /// </summary>
    /// <value>TutorialArrowキャッシュ</value>
    private static TutorialArrow tutorialArrow { get { return TutorialArrow.finder.cached; } }

    /// <summary>
    /// LevelUpDialogManagerキャッシュ
    /// </summary>
    /// <value>LevelUpDialogManagerキャッシュ</value>
    private static LevelUpDialogManager levelUpDialogManager { get { return LevelUpDialogManager.finder.cached; } }

    /// <summary>
    /// ICageItemsDataキャッシュ
    /// </summary>
    /// <value>ICageItemsDataキャッシュ</value>
    private static ICageItemsData cageItemsData { get { return DataFinder.Cached<ICageItemsData>(); } }

    /// <summary>
    /// ICountableItemsDataキャッシュ
    /// </summary>
    /// <value>ICountableItemsDataのキャッシュ</value>
    private static ICountableItemsData countableItemsData { get { return DataFinder.Cached<ICountableItemsData>(); } }

    private EventScheduler _scheduler;
    private TutorialDialog _dialog;

    /// <summary>
    /// 状態に入る
    /// </summary>
    /// <param name="parameters">状態のパラメータ</param>
    public void OnEnter(Hashtable parameters)
    {
        if (screenManager.stateManager.currentStateName != "Home")
        {
            screenManager.GoTo("Home");
        }

        // The basket's item is overwritten with "R1" and saved, whatever it held before.
        NyankoCageItems.Basket(cageItemsData).current = "R1";

        SaveManager.finder.cached.Save();

        TutorialHelper.fieldButton.cached.ChangeState("Locked", null);
        TutorialHelper.shopButton.cached.ChangeState("Locked", null);
        TutorialHelper.collectionButton.cached.ChangeState("Locked", null);
        
        _dialog = DialogManager.finder.cached.ShowDialog<TutorialDialog>();
        _dialog.message.key = "TUTORIAL_EVOLUTION";

        // OnExit removes this same handler, so each entry and exit pair adds and removes one
        // subscription.
        ScreenManager.finder.cached.stateManager.stateChanged += OnScreenChanged;
    }

    /// <summary>
    /// 状態から出る
    /// </summary>
    public void OnExit()
    {
        ScreenManager.finder.cached.stateManager.stateChanged -= OnScreenChanged;

        TutorialHelper.fieldButton.cached.ChangeState("Unlocked", null);
        TutorialHelper.shopButton.cached.ChangeState("Unlocked", null);
        TutorialHelper.collectionButton.cached.ChangeState("Unlocked", null);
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
        if (screenManager.stateManager.currentStateName == "Home" && DataFinder.Cached<ICharacterData>().current != "Clown")
        {
            // The arrow is offset 100 upward from the basket's snap point.
            tutorialArrow.ShowWithSnap("Basket", Vector3.up * 100f);
        }
        else
        {
            tutorialArrow.Hide();
        }
    }

    /// <summary>
    /// 画面が変わるとき呼ばていか（Tutorial3）
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void OnScreenChanged(object sender, StateChangedEventArgs e)
    {
        // Only a return from CharacterDetail to Home counts. Other changes, such as Home to Shop,
        // are ignored.
        if (e.from == "CharacterDetail" && e.to == "Home")
            ShowSecondDialog();
    }

    private void ShowSecondDialog()
    {
        // The second dialog replaces _dialog, so OnExit closes this one if it is still open.
        _dialog = DialogManager.finder.cached.ShowDialog<TutorialDialog>();
        _dialog.message.key = "TUTORIAL_EVOLUTION2";
        _dialog.dialog.closed += (sender, e) =>
            {
                // 90 matches TutorialCheckLoginBonusPhase's order.
                TutorialManager.finder.cached.GoToPhase(90);
            };
    }
}
