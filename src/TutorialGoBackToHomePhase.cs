/*
 * Tutorial phase 30, on the Field screen. It keeps the back button locked and circles the arrow
 * over the field until the player holds at least 30 carrots, then unlocks the button and points
 * the arrow at it. Reaching the Home screen moves to phase 40. Exit removes the screen handler,
 * unlocks the back button and closes the dialog.
 */
using System.Collections;
using UnityEngine;

public class TutorialGoBackToHomePhase : MonoBehaviour, IState, ITutorialPhase
{
    /// <summary>
    /// 一番うしろファインダ
    /// </summary>
    private static readonly ComponentFinderWithTag<FieldBackButton> _backButton =
        new ComponentFinderWithTag<FieldBackButton>("FieldBackButton");

    /// <summary>
    /// 順序
    /// </summary>
    public int order{get {return 30;}}

    /// <summary>
    /// ScreenManagerのキャッシュ
    /// </summary>
    private static ScreenManager screenManager { get { return ScreenManager.finder.cached; } }

    /// <summary>
    /// TutorialArrowのキャッシュ
    /// </summary>
    /// <value>TutorialArrowのキャッシュー</value>
    private static TutorialArrow tutorialArrow { get { return TutorialArrow.finder.cached; } }

    /// <summary>
    /// ICountableItemsDataのキャッシュ
    /// </summary>
    /// <value>ICountableItemsDataのキャッシュ</value>
    private ICountableItemsData countableItemsData { get { return DataFinder.Cached<ICountableItemsData>(); } }

    private TutorialDialog _dialog;

    /// <summary>
    /// 状態に入ると呼ばれる（Tutorial7）
    /// </summary>
    /// <param name="parameters">パラメーター</param>
    public void OnEnter(Hashtable parameters)
    {
        if (screenManager.stateManager.currentStateName != "Field")
        {
            screenManager.GoTo("Field");
        }

        screenManager.stateManager.stateChanged += OnScreenChanged;
        _dialog = DialogManager.finder.cached.ShowDialog<TutorialDialog>();
        _dialog.message.key = "TUTORIAL_GO_BACK_TO_CAGE";
    }

    /// <summary>
    /// ステートから出たら呼ばれていか
    /// </summary>
    public void OnExit()
    {
        screenManager.stateManager.stateChanged -= OnScreenChanged;
        var backButton = _backButton.Cached();
        // Update may have left the back button locked, so exit unlocks it whenever it can be
        // found.
        if (backButton)
            backButton.Unlock();
        if (_dialog)
            _dialog.dialog.Close();
        
    }

    /// <summary>
    /// アップデート
    /// </summary>
    private void Update()
    {
        // Lock and Unlock run every frame based on the carrot count, so the button follows the
        // count: 29 carrots keep it locked and 30 unlock it.
        if (RabbitCountableItems.Carrots(countableItemsData).count < 30)
        {
            _backButton.cached.Lock();
            var angle = Time.time * -90f * Mathf.Deg2Rad;
            tutorialArrow.ShowWithSnap("Field", new Vector3(Mathf.Cos(angle) * 300f, Mathf.Sin(angle) * 300f, 0f));
        }
        else
        {
            _backButton.cached.Unlock();
            tutorialArrow.ShowWithSnap("FieldBackButton");
        }
    }

    /// <summary>
    /// 画面が変わるとき呼ばていか（Tutorial7）
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void OnScreenChanged(object sender, StateChangedEventArgs e)
    {
        // Any change to Home advances, whichever screen it came from. The handler first removes
        // itself from the sending StateManager, so later screen changes do not call it again.
        if (e.to == "Home")
        {
            ((StateManager)sender).stateChanged -= OnScreenChanged;
            // 40 matches TutorialPlayWithBallPhase's order.
            TutorialManager.finder.cached.GoToPhase(40);
        }
    }
}
