using UnityEngine;

/// <summary>
/// Shows exactly one of its targets, chosen by game object name.
/// </summary>
public class NarySwitch : MonoBehaviour
{
  public GameObject[] targets;

  public void SetTargetByName(string targetName)
  {
    foreach (var target in targets)
    {
      target.SetActive(target.name == targetName);
    }
  }
}
