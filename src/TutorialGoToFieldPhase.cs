/*
 * Tutorial phase 10, the lowest order shown. On the Home screen it tops money up to 100, saves,
 * locks the shop and collection buttons and basket touches, shows the go-to-field dialog, and
 * points the arrow at the field button. When the screen changes to Field, it moves to phase 20.
 * Exit undoes the locks and closes the dialog.
 */
using System.Collections;
using UnityEngine;

public class TutorialGoToFieldPhase : MonoBehaviour, IState, ITutorialPhase
{
    /// <summary>
    /// 順序
    /// </summary>
    public int order{get {return 10;}}

    /// <summary>
    /// ScreenManagerのキャッシュ
    /// </summary>
    private static ScreenManager screenManager { get { return ScreenManager.finder.cached; } }

    /// <summary>
    /// TutorialArrowのキャッシュ
    /// </summary>
    /// <value>TutorialArrowのキャッシュ</value>
    private static TutorialArrow tutorialArrow { get { return TutorialArrow.finder.cached; } }

    private TutorialDialog _dialog;

    /// <summary>
    /// 状態に入ると呼ばれる（Tutorial1）
    /// </summary>
    /// <param name="parameters">パラメーター</param>
    public void OnEnter(Hashtable parameters)
    {
        if (screenManager.stateManager.currentStateName != "Home")
        {
            screenManager.GoTo("Home");
        }

        var money = DataFinder.Cached<ICountableItemsData>().Money();
        // Money below 100 is raised to exactly 100; for example, 40 gets 60 more. A count of 100
        // or more is left as it is.
        if (money.count < 100)
        {
            money.Acquire(100 - money.count);
        }

        SaveManager.finder.cached.Save();

        TutorialHelper.shopButton.cached.ChangeState("Locked", null);
        TutorialHelper.collectionButton.cached.ChangeState("Locked", null);

        // This phase is passed to Lock here and to Unlock in OnExit, so the same object takes and
        // releases the basket lock.
        Basket.finder.cached.touchLocker.Lock(this);

        _dialog = DialogManager.finder.cached.ShowDialog<TutorialDialog>();
        _dialog.message.key = "TUTORIAL_GO_TO_FIELD";

        screenManager.stateManager.stateChanged += OnScreenChanged;
    }

    /// <summary>
    /// ステートから出たら呼ばれていか
    /// </summary>
    public void OnExit()
    {
        // Exit checks the basket before unlocking, so it also runs when no basket is found.
        var basket = Basket.finder.Cached();
        if (basket)
            basket.touchLocker.Unlock(this);

        screenManager.stateManager.stateChanged -= OnScreenChanged;

        TutorialHelper.shopButton.cached.ChangeState("Unlocked", null);
        TutorialHelper.collectionButton.cached.ChangeState("Unlocked", null);

        if (_dialog)
            _dialog.dialog.Close();
    }

    /// <summary>
    /// アップデート
    /// </summary>
    private void Update()
    {
        if (screenManager.stateManager.currentStateName == "Home")
        {
            tutorialArrow.ShowWithSnap("FieldButton");
        }
        else
        {
            tutorialArrow.Hide();
        }
    }

    /// <summary>
    /// 画面が変わるとき呼ばていか（Tutorial1）
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void OnScreenChanged(object sender, StateChangedEventArgs e)
    {
        if (e.to == "Field")
        {
            ((StateManager)sender).stateChanged -= OnScreenChanged;
            // 20 matches TutorialHarvestWoolPhase's order.
            TutorialManager.finder.cached.GoToPhase(20);
        }
    }
}
