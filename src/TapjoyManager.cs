/*
 * Turns points held in TapjoyPlugin into in-game money. Points are queried at start, on resume and
 * after a full-screen ad closes, but not while one is open. Any positive balance is spent in full,
 * credited as money, saved and announced in a queued dialog.
 */
using UnityEngine;


public class TapjoyManager : MonoBehaviour
{
  public static readonly ComponentFinderWithTag<TapjoyManager> finder = new ComponentFinderWithTag<TapjoyManager>("Tapjoy");

  bool _viewOpen;

  public bool isViewOpen
  {
    get
    {
      return _viewOpen;
    }
  }

  void Awake()
  {
    TapjoyPlugin.getTapPointsSucceeded += OnGetTapPointsSucceeded;
    TapjoyPlugin.viewOpened += OnViewOpened;
    TapjoyPlugin.viewClosed += OnViewClosed;
  }

  void Start()
  {
    GetTapPoints();
  }

  void OnApplicationPause(bool pause)
  {
    if (!pause)
    {
      GetTapPoints();
    }
  }

  void OnGetTapPointsSucceeded(int points)
  {
    if (points > 0)
    {
      Debug.Log(string.Format("The user has {0} tap points. Trying to exchange them for PP...", points), this);
      // Example: 1250 points are spent and add 1250 money, and the N0 format shows the amount with
      // group separators in the message.
      TapjoyPlugin.SpendTapPoints(points);

      var money = DataFinder.Cached<ICountableItemsData>().Money();
      money.Acquire(points);
      SaveManager.finder.cached.Save();

      DialogManager.finder.cached.QueueDialog<MessageDialog>(null, (dialog) =>
      {
        dialog.text = string.Format("You have received {0:N0} PP!", points);
      });
    }
    else
    {
      Debug.Log("The user has no tap points.", this);
    }
  }

  void OnViewOpened(TapjoyViewType viewType)
  {
    // Only full-screen ad views change _viewOpen; other view types are ignored here and on close.
    if (viewType == TapjoyViewType.FULL_SCREEN_AD)
    {
      _viewOpen = true;
    }
  }

  void OnViewClosed(TapjoyViewType viewType)
  {
    if (viewType == TapjoyViewType.FULL_SCREEN_AD)
    {
      _viewOpen = false;

      DialogManager.finder.cached.QueueDialog<MessageDialog>(null, (dialog) =>
      {
        dialog.text = Localization.Get("TAPJOY_VIEW_CLOSE_MESSAGE");
      });

      GetTapPoints();
    }
  }

  void GetTapPoints()
  {
    if (!_viewOpen)
    {
      TapjoyPlugin.GetTapPoints();
    }
  }
}
