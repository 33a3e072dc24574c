/*
 * On each enable, keeps this object active only if the checker's adIcons result is True or Error;
 * None and False deactivate it.
 */
using UnityEngine;


public class AdIconsSwitch : MonoBehaviour
{
  void OnEnable()
  {
    var result = AdControllerChecker.finder.cached.adIcons;
    if (result == AdControllerRequest.Result.True || result == AdControllerRequest.Result.Error)
    {
      gameObject.SetActive(true);
    }
    else
    {
      gameObject.SetActive(false);
    }
  }
}
