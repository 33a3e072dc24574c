/*
 * Tutorial phase 20, on the Field screen. It locks the back button, shows the harvest dialog, and
 * circles the arrow over the field until the player holds 15 carrots. Update then hides the arrow
 * and moves to phase 25. Exit unlocks the back button and closes the dialog.
 */
using System.Collections;
using UnityEngine;

public class TutorialHarvestWoolPhase : MonoBehaviour, IState, ITutorialPhase
{
    /// <summary>
    /// 一番うしろファインダ
    /// </summary>
    private static readonly ComponentFinderWithTag<FieldBackButton> _backButton =
        new ComponentFinderWithTag<FieldBackButton>("FieldBackButton");

    /// <summary>
    /// 順序
    /// </summary>
    public int order{get {return 20;}}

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
    /// ICountableItemデータのキャッシュ
    /// </summary>
    /// <value>ICountableItemsDataのキャッシュ</value>
    private ICountableItemsData countableItemsData { get { return DataFinder.Cached<ICountableItemsData>(); } }

    private TutorialDialog _dialog;

    /// <summary>
    /// 状態に入ると呼ばれる（Tutorial4）
    /// </summary>
    /// <param name="parameters">パラメーター</param>
    public void OnEnter(Hashtable parameters)
    {
        if (screenManager.stateManager.currentStateName != "Field")
        {
            screenManager.GoTo("Field");
        }

        _backButton.cached.Lock();

        _dialog = DialogManager.finder.cached.ShowDialog<TutorialDialog>();
        _dialog.message.key = "TUTORIAL_HARVEST_WOOL";
    }

    /// <summary>
    /// ステートから出たら呼ばれていか
    /// </summary>
    public void OnExit()
    {
        var backButton = _backButton.Cached();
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
        // The arrow keeps circling only while both conditions hold. At 14 carrots on Field it
        // keeps turning. At 15 carrots, or on any frame off the Field screen, the else branch runs
        // and the phase advances.
        if (screenManager.stateManager.currentStateName == "Field" && RabbitCountableItems.Carrots(countableItemsData).count < 15)
        {
            var angle = Time.time * -90f * Mathf.Deg2Rad;
            tutorialArrow.ShowWithSnap("Field", new Vector3(Mathf.Cos(angle) * 300f, Mathf.Sin(angle) * 300f, 0f));
        }
        else
        {
            tutorialArrow.Hide();
            // 25 matches TutorialFeverPhase's order.
            TutorialManager.finder.cached.GoToPhase(25);
        }
    }
}
