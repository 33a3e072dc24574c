/*
 * Shows target only when an ad-controller query for type answers True or Error. Because target is
 * hidden in Awake, it stays hidden while the query is pending, when type is empty, or when no
 * request is made.
 */
using UnityEngine;


public class AppAdControllerSwitch : MonoBehaviour
{
  public string type;
  public GameObject target;

  void Awake()
  {
    target.SetActive(false);
  }

  void Start()
  {
    if (!string.IsNullOrEmpty(type))
    {
      AppAdControllerRequest.Create(type, (result) =>
      {
        if (result == AdControllerRequest.Result.True || result == AdControllerRequest.Result.Error)
        {
          target.SetActive(true);
        }
        else
        {
          target.SetActive(false);
        }
      });
    }
  }
}
