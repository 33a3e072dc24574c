/*
 * Tutorial phase 25, on the Field screen. It makes sure the player has at least one booster,
 * records the count, locks the back button and shows the fever dialog. Update steers the arrow: to
 * the flower food button while no booster has been spent and no boost runs, in a circle over the
 * field once the count has dropped and the boost is idle, and hidden otherwise. When the instant
 * boost finishes, the phase moves to 30. Exit unlocks the back button, detaches the boost handler
 * and closes the dialog.
 */
using System.Collections;
using UnityEngine;

public class TutorialFeverPhase : MonoBehaviour, IState, ITutorialPhase
{
    /// <summary>
    /// 一番うしろファインダ
    /// </summary>
    private static readonly ComponentFinderWithTag<FieldBackButton> _backButton =
        new ComponentFinderWithTag<FieldBackButton>("FieldBackButton");

    /// <summary>
    /// 順序
    /// </summary>
    public int order{get {return 25;}}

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
    /// ICountableItemsDataのキャッシュ
    /// </summary>
    /// <value>ICountableItemsDataのキャッシュ</value>
    private ICountableItemsData countableItemsData { get { return DataFinder.Cached<ICountableItemsData>(); } }

    private int _initialBoosters;
    private TutorialDialog _dialog;

    /// <summary>
    /// 状態に入ると呼ばれる（Tutorial5）
    /// </summary>
    /// <param name="parameters">パラメーター</param>
    public void OnEnter(Hashtable parameters)
    {
        if (screenManager.stateManager.currentStateName != "Field")
        {
            screenManager.GoTo("Field");
        }

        var booster = countableItemsData.Booster();
        // A count of 0 becomes 1, so the tutorial always has a booster to use.
        if (booster.count <= 0)
        {
            booster.Acquire(1);
        }

        // Spending the booster drops the count below this value, and Update uses that drop to tell
        // that the booster was used.
        _initialBoosters = booster.count;
        _backButton.cached.Lock();
        InstantBoostManager.finder.cached.boostFinished += OnBoostFinished;

        _dialog = DialogManager.finder.cached.ShowDialog<TutorialDialog>();
        _dialog.message.key = "TUTORIAL_FEVER";
    }

    /// <summary>
    /// ステートから出たら呼ばれていか
    /// </summary>
    public void OnExit()
    {
        // OnExit checks the back button and the boost manager before using each, so it also runs
        // when either cannot be found.
        var backButton = _backButton.Cached();
        if (backButton)
            backButton.Unlock();
        var boostManager = InstantBoostManager.finder.Cached();
        if (boostManager)
            boostManager.boostFinished -= OnBoostFinished;
        if (_dialog)
            _dialog.dialog.Close();
    }

    /// <summary>
    /// アップデート
    /// </summary>
    private void Update()
    {
        if (screenManager.stateManager.currentStateName == "Field" && countableItemsData.Booster().count >= _initialBoosters)
        {
            if (Field.finder.cached.itemGenerator.IsBoosting)
            {
                tutorialArrow.Hide();
            }
            else
            {
                tutorialArrow.ShowWithSnap("FlowerFoodButton");
            }
        }
        else if (screenManager.stateManager.currentStateName == "Field" && !Field.finder.cached.itemGenerator.IsBoosting)
        {
            // The arrow circles the field's snap point at 90 degrees per second with radius 300,
            // one turn every 4 seconds. At Time.time 0 the offset is (300, 0); at 1 it is (0,
            // -300).
            var angle = Time.time * -90f * Mathf.Deg2Rad;
            tutorialArrow.ShowWithSnap("Field", new Vector3(Mathf.Cos(angle) * 300f, Mathf.Sin(angle) * 300f, 0f));
        }
        else
        {
            tutorialArrow.Hide();
        }
    }

    /// <summary>
    /// 報酬が与えられるときに呼ばていか（Tutorial5）
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void OnBoostFinished(object sender, System.EventArgs e)
    {
        // The handler removes itself, as OnExit does when the phase is left before the boost ends.
        InstantBoostManager.finder.cached.boostFinished -= OnBoostFinished;
        // 30 matches TutorialGoBackToHomePhase's order.
        TutorialManager.finder.cached.GoToPhase(30);
    }
}
