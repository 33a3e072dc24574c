using UnityEngine;

/// <summary>
/// The carrot basket on Home: shows the stock as seeds, and a touch sends the character to eat
/// unless a state or the tutorial holds the touch lock.
/// </summary>
public class Basket : MonoBehaviour
{
    public static readonly ComponentFinderWithTag<Basket> finder = new ComponentFinderWithTag<Basket>("Basket");

    private Locker _touchLocker = new Locker();

    public Locker touchLocker
    {
        get { return _touchLocker; }
    }

    /// <summary>
    /// Shows count carrots through the "Seeds" spawner, which places at most 40.
    /// </summary>
    public void UpdateSeeds(int count)
    {
        var spawner = CageCarrotSpawner.finder.cached;
        spawner.ResetAllSeeds(count);
        spawner.RepopulateSeeds();
    }

    private void Start()
    {
        UpdateSeeds(DataFinder.Cached<ICountableItemsData>().Carrots().count);
    }

    private void OnClick()
    {
        if (_touchLocker.isLocked)
            return;

        Character.finder.cached.ai.stateManager.ChangeState("GoBasket");
    }
}
