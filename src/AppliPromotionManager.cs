/*
 * Initializes the promotion SDK through APUnityPluginUtility when this component starts.
 */
using UnityEngine;


public class AppliPromotionManager : MonoBehaviour
{
  void Start()
  {
    APUnityPluginUtility.AMoAdSDKInit();
  }
}
