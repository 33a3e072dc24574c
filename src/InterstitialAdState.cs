/*
 * State that shows an interstitial ad. Entering subscribes to the ad's finished event and
 * activates the ad object, and leaving deactivates it and unsubscribes. When the ad finishes, the
 * state manager switches to "None".
 */
using System;
using System.Collections;
using UnityEngine;
using LightGameFramework.GoogleAds;


public class InterstitialAdState : MonoBehaviour, IState
{
  public StateManager stateManager;
  public GoogleAdsInterstitialAd ad;

  public void OnEnter(Hashtable parameters)
  {
    ad.OnInterstitialFinished += OnInterstitialFinished;
    ad.gameObject.SetActive(true);
  }

  public void OnExit()
  {
    ad.gameObject.SetActive(false);
    ad.OnInterstitialFinished -= OnInterstitialFinished;
  }

  void OnInterstitialFinished(object sender, EventArgs e)
  {
    stateManager.ChangeState("None", null);
  }
}
