/*
 * Shows one ad for a zone on a throwaway GameObject. Create makes the object, and Unity then runs
 * Start, which waits for readiness, shows the ad with pause enabled and reports the outcome
 * through onClose. The GameObject is destroyed after that, so handlers should be attached right
 * after Create.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;


public class UnityAdsRequest : MonoBehaviour
{
    public string zoneId;

    CloseEventArgs _closeEventArgs;
    /// <summary>
    /// Starting from an empty delegate lets Close invoke it without a null check even when nobody
    /// subscribed.
    /// </summary>
    EventHandler<CloseEventArgs> _onClose = delegate {};

    public event EventHandler<CloseEventArgs> onClose
    {
        add { _onClose += value; }
        remove { _onClose -= value; }
    }


    public static UnityAdsRequest Create(string zoneId = null)
    {
        var parentObj = new GameObject("UnityAds Request");

        var result = parentObj.AddComponent<UnityAdsRequest>();
        result.zoneId = zoneId;

        return result;
    }

    IEnumerator Start()
    {
        _closeEventArgs = new CloseEventArgs();

        const int retryLimit = 50;
        // Readiness is polled every 0.1 seconds up to 50 times, so after roughly 5 seconds without
        // a ready ad the request closes with an error.
        var retryCount = retryLimit;

        // Readiness is checked for zoneId; null is the default placement.
        while (!Advertisement.isReady(zoneId))
        {
            if (retryCount == 0)
            {
              Error();
              yield break;
            }
            yield return new WaitForSeconds(0.1f);
            retryCount--;
        }

        Advertisement.Show(zoneId, new ShowOptions()
        {
            pause = true,
            resultCallback = (result) =>
            {
                // Exactly one of completed, skipped or error is set, and each path ends in Close.
                if (result == ShowResult.Finished)
                {
                  AdFinished();
                }
                else if (result == ShowResult.Skipped)
                {
                  AdSkipped();
                }
                else
                {
                  Error();
                }

            }});
    }

    void AdSkipped()
    {
        _closeEventArgs.isSkipped = true;
        Close();
    }

    void AdFinished()
    {
        _closeEventArgs.isCompleted = true;
        Close();
    }

    void Error()
    {
        _closeEventArgs.error = "Ad Error";
        Close();
    }

    void Close()
    {
        _onClose(this, _closeEventArgs);
        Destroy(gameObject);
    }

    public class CloseEventArgs : EventArgs
    {
        public bool isCompleted = false;

        public bool isSkipped = false;

        public string error;
    }
}
