/*
 * Runs the character's meal. Entry locks basket touches, plays the Eat animation and sound, and
 * schedules a switch to Walk toward a random point followed by EndEating, after a 2.0 delay on the
 * scheduler's default clock. EndEating consumes carrots, turns them into exp through the current
 * basket's expPerWool, shows the level-up dialog on a level gain, saves and refreshes the Home
 * view. Exit cancels a meal still pending and releases the lock taken with this same owner.
 */
using System.Collections;
using UnityEngine;

public class CharacterEatState : MonoBehaviour, IState
{
    private EventScheduler _scheduler;

    private static Character character
    {
        get { return Character.finder.cached; }
    }

    private static AppSettings settings
    {
        get { return AppSettingsManager.cachedSettings; }
    }

    private static Basket basket
    {
        get { return Basket.finder.cached; }
    }

    private ICageItemsData cageItemsData
    {
        get { return DataFinder.Cached<ICageItemsData>(); }
    }

    private int idealCarrotCountPerMeal
    {
        // Tiers by stock: 0 or less gives 0, 1 to 10 gives 1, and 11 to 50 gives 10. Each further
        // 50 adds 10, up to 100 above 450, so 120 carrots give 30.
        get
        {
            var count = DataFinder.Cached<ICountableItemsData>().Carrots().count;
            if (count <= 0) return 0;
            if (count <= 10) return 1;
            if (count <= 50) return 10;
            if (count <= 100) return 20;
            if (count <= 150) return 30;
            if (count <= 200) return 40;
            if (count <= 250) return 50;
            if (count <= 300) return 60;
            if (count <= 350) return 70;
            if (count <= 400) return 80;
            if (count <= 450) return 90;
            return 100;
        }
    }

    private int actualCarrotCountPerMeal
    {
        get
        {
            var idealCarrotCount = idealCarrotCountPerMeal;
            var level = DataFinder.Cached<ILevelData>().level;
            var expForLevel = settings.levelSettings.GetExpForLevel(level + 1);
            var basketData = NyankoCageItems.Baskets(settings)[NyankoCageItems.Basket(cageItemsData).current] as BasketMetadata;
            var gainedExp = basketData.expPerWool * idealCarrotCount;

            if (gainedExp < expForLevel)
                return idealCarrotCount;

            // When the ideal meal would reach the full requirement for level + 1, the count is cut
            // to the ceiling of that requirement over expPerWool. For example, needing 250 at 30
            // per carrot, 250 / 30 = 8 gives only 240, so 9 are eaten.
            var carrotCount = expForLevel / basketData.expPerWool;
            return carrotCount * basketData.expPerWool < expForLevel ? carrotCount + 1 : carrotCount;
        }
    }

    public void OnEnter(Hashtable parameters)
    {
        Basket.finder.cached.touchLocker.Lock(this);

        character.animator.PlayAnimation("Eat");

        GameObject soundPlayer = Instantiate(Resources.Load("SE/Eat Sound", typeof(GameObject))) as GameObject;
        Destroy(soundPlayer, soundPlayer.audio.clip.length);

        _scheduler.ScheduleEvent(() =>
        {
            var stateManager = character.ai.stateManager;
            var parameter = new Hashtable();
            parameter.Add("targetPosition", MovableArea.finder.cached.GetRandomPoint());
            stateManager.ChangeState("Walk", parameter);
            // EndEating runs after the Walk state is requested, so carrots are consumed when the
            // meal ends, not when it starts.
            EndEating();
        }, 2.0f);

    }

    public void OnExit()
    {
        _scheduler.CancelAllEvents();
        character.animator.PlayAnimation("Idle");

        Basket.finder.cached.touchLocker.Unlock(this);
    }

    private void EndEating()
    {
        var homeState = ScreenManager.finder.cached.GetState("Home");
        var carrots = DataFinder.Cached<ICountableItemsData>().Carrots();
        var consumed = carrots.Consume(actualCarrotCountPerMeal);
        
        // Level-up, save and Home refresh happen only if some carrots were actually consumed; the
        // basket display gets the remaining count either way.
        if (consumed > 0)
        {
            var levelUp = AddExp(consumed);
            if (levelUp)
            {
                var levelUpHelper = homeState.screen.GetComponent<LevelUpHelper>();
                levelUpHelper.ShowLevelUpDialogAndTryEvolve();
            }

            SaveManager.finder.cached.Save();

            var homeView = homeState.screen.GetComponent<HomeView>();
            homeView.RefreshDisplayLevel(true, true, false, levelUp);
        }

        Basket.finder.cached.UpdateSeeds(carrots.count);
    }

    private bool AddExp(int count)
    {
        var data = NyankoCageItems.Baskets(settings)[NyankoCageItems.Basket(cageItemsData).current] as BasketMetadata;
        // For example, 9 carrots at 30 expPerWool give 270 exp, or 540 with DoubleExp held.
        var exp = data.expPerWool * count;

        if (DataFinder.Cached<ICountableItemsData>().DoubleExp().isPossessed)
        {
            exp *= 2;
        }

        bool levelUp;
        character.levelManager.AddExp(exp, out levelUp);

        return levelUp;
    }

    private void Awake()
    {
        _scheduler = gameObject.AddComponent<EventScheduler>();
    }
}
