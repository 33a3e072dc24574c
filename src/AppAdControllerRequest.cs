/*
 * Starts an AdControllerRequest with the app name from settings and the bundle version, which
 * replaces the version the settings return. If the settings return false or the bundle version is
 * null, onFinished never runs.
 */
using System;
using UnityEngine;


public class AppAdControllerRequest
{
  public static void Create(string type, Action<AdControllerRequest.Result> onFinished)
  {
    var setting = AppSettingsManager.cachedSettings;
    string name, version;
    if (setting.GetAdControllerParameters(out name, out version))
    {
      version = BundleVersion.bundleVersion;
      if (version == null)
      {
        Debug.LogError("Failed to get bundle version!");
        return;
      }

      AdControllerRequest.Create(name, type, version, onFinished);
    }
  }
}
