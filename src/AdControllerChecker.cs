/*
 * Holds app-wide ad-controller results that other components read through the tagged finder, such
 * as AdIconsSwitch and AdDialogManager reading adIcons. Only lineStore comes from a server query;
 * it stays None until that request reports back, and stays None if AppAdControllerRequest makes no
 * request.
 */
using UnityEngine;


public class AdControllerChecker : MonoBehaviour
{
  public static readonly ComponentFinderWithTag<AdControllerChecker> finder = new ComponentFinderWithTag<AdControllerChecker>("AdControllerChecker");

  AdControllerRequest.Result _lineStore;
  AdControllerRequest.Result _wall;
  AdControllerRequest.Result _adIcons;
  AdControllerRequest.Result _snsReward;

  public AdControllerRequest.Result lineStore
  {
    get
    {
      return _lineStore;
    }
  }

  public AdControllerRequest.Result wall
  {
    get
    {
      return _wall;
    }
  }

  public AdControllerRequest.Result adIcons
  {
    get
    {
      return _adIcons;
    }
  }

  public AdControllerRequest.Result snsReward
  {
    get
    {
      return _snsReward;
    }
  }


  void Start()
  {
    AppAdControllerRequest.Create("line_store", (result) => _lineStore = result);

    // These three are set to True without any request, so consumers that accept True show their
    // content.
    _wall = AdControllerRequest.Result.True;
    _adIcons = AdControllerRequest.Result.True;
    _snsReward = AdControllerRequest.Result.True;
  }
}
