/*
 * Owns the single AppSettings instance, created as RabbitAppSettings in Awake. cachedSettings
 * reaches it through the tagged finder, and settings is null if read before that Awake.
 */
using UnityEngine;


public class AppSettingsManager : MonoBehaviour
{
  public static readonly ComponentFinderWithTag<AppSettingsManager> finder = new ComponentFinderWithTag<AppSettingsManager>("AppSettingsManager");

  AppSettings _settings;

  public static AppSettings cachedSettings
  {
    get
    {
      return AppSettingsManager.finder.cached.settings;
    }
  }

  public AppSettings settings
  {
    get
    {
      return _settings;
    }
  }


  void Awake()
  {
    _settings = new RabbitAppSettings();
  }
}
