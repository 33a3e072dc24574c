/*
 * Tutorial phase 50. From Home, the arrow leads the player into the shop, on to the cage item
 * list, to a cage item, and back out, with other buttons locked along the way. Each frame, Update
 * reads the current screen and whether the basket's item is "R1" to choose the arrow target and
 * the locks. On Home, once the basket holds "R1", the character is not "Clown" and no dialog is
 * open, it moves to phase 60. Exit releases the basket lock and unlocks the field, collection and
 * shop buttons.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

public class TutorialPlaceCageItemPhase : MonoBehaviour, IState, ITutorialPhase
{
    /// <summary>
    /// 順序
    /// </summary>
    public int order{get {return 50;}}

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
    /// ICharacterDataのキャッシュ
    /// </summary>
    /// <value>ICharacterDataのキャッシュ</value>
    private static ICharacterData characterData { get { return DataFinder.Cached<ICharacterData>(); } }

    /// <summary>
    /// ICageItemsDataのキャッシュ
    /// </summary>
    /// <value>ICageItemDataキャッシュ</value>
    private static ICageItemsData cageItemsData { get { return DataFinder.Cached<ICageItemsData>(); } }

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

        var money = DataFinder.Cached<ICountableItemsData>().Money();
        if (money.count < 100)
        {
            money.Acquire(100 - money.count);
        }

        SaveManager.finder.cached.Save();

        TutorialHelper.fieldButton.cached.ChangeState("Locked", null);
        TutorialHelper.collectionButton.cached.ChangeState("Locked", null);

        Basket.finder.cached.touchLocker.Lock(this);

        // If another dialog is already open, no tutorial dialog is shown and _dialog is not
        // reassigned.
        if (DialogManager.finder.cached.current != null)
            return;

        _dialog = DialogManager.finder.cached.ShowDialog<TutorialDialog>();
        _dialog.message.key = "TUTORIAL_PLACE_CAGE_ITEM";
    }

    /// <summary>
    /// 状態から出る
    /// </summary>
    public void OnExit()
    {
        // The shop button is unlocked here too, even though OnEnter does not lock it.
        Basket.finder.cached.touchLocker.Unlock(this);

        TutorialHelper.fieldButton.cached.ChangeState("Unlocked", null);
        TutorialHelper.collectionButton.cached.ChangeState("Unlocked", null);
        TutorialHelper.shopButton.cached.ChangeState("Unlocked", null);

        if (_dialog)
            _dialog.dialog.Close();
    }

    /// <summary>
    /// アップデート
    /// </summary>
    private void Update()
    {
        var stateName = screenManager.stateManager.currentStateName;

        if (stateName == "Home")
        {
            // All three conditions must hold, so an open dialog keeps the phase on Home until that
            // dialog closes.
            if (characterData.current != "Clown" && NyankoCageItems.Basket(cageItemsData).current == "R1" && !DialogManager.finder.cached.current)
            {
                TutorialManager.finder.cached.GoToPhase(60);
                return;
            }

            // While the basket lacks "R1", the basket lock and the two button locks are reapplied
            // on every Home frame rather than only once in OnEnter.
            if (NyankoCageItems.Basket(cageItemsData).current != "R1")
            {
                Basket.finder.cached.touchLocker.Lock(this);
                TutorialHelper.fieldButton.cached.ChangeState("Locked", null);
                TutorialHelper.collectionButton.cached.ChangeState("Locked", null);
                tutorialArrow.ShowWithSnap("ShopButton");
            }
            else
            {
                tutorialArrow.Hide();
            }
        }
        else if (stateName == "Shop")
        {
            TutorialHelper.shopRoomButton.cached.ChangeState("Locked", null);
            TutorialHelper.shopPurchasableItemsButton.cached.ChangeState("Locked", null);
            // The line and reward buttons are locked only when the SNS reward check reads True or
            // Error. Other results leave them as they are.
            var adResult = AdControllerChecker.finder.cached.snsReward;
            if (adResult == AdControllerRequest.Result.True || adResult == AdControllerRequest.Result.Error)
            {
                TutorialHelper.shopLineButton.cached.ChangeState("Locked", null);
                TutorialHelper.shopRewardButton.cached.ChangeState("Locked", null);
            }
            // Before "R1" is set, the arrow leads into the cage item list; afterwards it points
            // back out of the shop.
            if (NyankoCageItems.Basket(cageItemsData).current != "R1")
            {
                tutorialArrow.ShowWithSnap("CageItemsButton");
            }
            else
            {
                tutorialArrow.ShowWithSnap("ShopBackButton");
            }
        }
        else if (stateName == "CageItems")
        {
            var cageItemsView = screenManager.GetState("CageItems").screen.GetComponentInChildren<CageItemsView>();

            if (NyankoCageItems.Basket(cageItemsData).current != "R1")
            {
                // Items are matched by grid position. While the basket lacks "R1", the arrow goes
                // to the item at x 1, y 0, if one exists.
                var cageItem = cageItemsView.items.FirstOrDefault(item => item.x == 1 && item.y == 0);
                if (cageItem)
                    tutorialArrow.ShowWithSnap(cageItem.transform);
            }
            else
            {
                tutorialArrow.ShowWithSnap("CageItemsBackButton");
                // Once "R1" is set, the item at x 0, y 0 has its frame collider turned off so it
                // no longer takes taps, and the arrow points to the back button.
                var cageItem = cageItemsView.items.FirstOrDefault(item => item.x == 0 && item.y == 0);
                if (cageItem)
                    cageItem.frameSprite.collider.enabled = false;
            }
        }
        else
        {
            tutorialArrow.Hide();
        }
    }
}
