/*
 * Sets Localization.language in Awake, from forcedLanguage when that is non-empty and otherwise
 * from the device language.
 */
using UnityEngine;


public class AppLocalization : MonoBehaviour
{
  public string forcedLanguage = null;


  string GetCurrentLanguage()
  {
    if (!string.IsNullOrEmpty(forcedLanguage))
    {
      return forcedLanguage;
    }

    // On iPhone the native language code is matched: "ja" gives Japanese, "zh-Hans" and "zh-Hant"
    // both give SimplifiedChinese, and "ko" and every other code give English.
    if (Application.platform == RuntimePlatform.IPhonePlayer)
    {
      var lang = NativeLanguage.currentLanguage;
      if (lang == "ja")
      {
        return "Japanese";
      }
      else
      if (lang == "zh-Hans")
      {
        return "SimplifiedChinese";
      }
      else
      if (lang == "zh-Hant")
      {
        return "SimplifiedChinese";
      }
      else
      if (lang == "ko")
      {
        return "English";
      }
      else
      {
        return "English";
      }
    }
    else
    {
      // Elsewhere Application.systemLanguage decides: Japanese gives Japanese, Chinese gives
      // SimplifiedChinese, and everything else, Korean included, gives English.
      if (Application.systemLanguage == SystemLanguage.Japanese)
      {
        return "Japanese";
      }
      else
      if (Application.systemLanguage == SystemLanguage.Chinese)
      {
        return "SimplifiedChinese";
      }
      else
      if (Application.systemLanguage == SystemLanguage.Korean)
      {
        return "English";
      }
      else
      {
        return "English";
      }
    }
  }

  void Awake()
  {
    Localization.language = GetCurrentLanguage();
  }
}
