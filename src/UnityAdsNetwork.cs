/*
 * Initializes the ads SDK in Awake after checking that the platform is supported and that a game
 * id is set; otherwise it throws an exception that names the platform. In Start it logs an error
 * if a GameObject named "UnityAds" exists.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;


public class UnityAdsNetwork : MonoBehaviour
{
    public Settings iosSettings;

    public Settings androidSettings;

    // Common
    [HeaderAttribute("Common")]
    public bool isDebug = false;


    public Settings currentSettings
    {
        get
        {
            // Returns androidSettings on every platform, so its gameId is the one validated and
            // used.
            return androidSettings;
        }
    }


    void Awake()
    {
        if (!Advertisement.isSupported)
        {
            throw new Exception("Not Supported: " + Application.platform);
        }

        if (currentSettings == null)
        {
            throw new Exception("Empty Settings: " + Application.platform);
        }

        if (!currentSettings.isValid)
        {
            throw new Exception("Invalid Settings: " + Application.platform);
        }

        Advertisement.allowPrecache = true;
        Advertisement.Initialize(currentSettings.gameId, isDebug);
    }

    void Start()
    {
        // UnityAds一覧の"Generic Mobile Installs"がゾンビのように復活するのでここでチェック
        EnsureNotExistsGameObjectNamedUnityAds();
    }

    void EnsureNotExistsGameObjectNamedUnityAds()
    {
        var obj = GameObject.Find("UnityAds");
        if (obj)
        {
            Debug.LogError("Should be deleted the 'UnityAds' GameObject!", obj);
        }
    }


    /// <summary>
    /// Serializable so that it shows in the Inspector; isValid only requires a non-empty gameId.
    /// </summary>
    [Serializable]
    public class Settings
    {
        public string gameId = null;

        public bool isValid
        {
            get
            {
                return !string.IsNullOrEmpty(gameId);
            }
        }
    }
}
