/*
 * Plays one background track at a time from the child AudioSources and keeps two PlayerPrefs
 * entries: whether BGM is enabled, and the last track played. Disabling stops every track and sets
 * the global AudioListener volume to 0, which mutes all audio, not only music. Enabling replays
 * the last track at volume 1.
 */
using System;
using UnityEngine;


public class BGMManager : MonoBehaviour
{
  public static readonly ComponentFinderWithTag<BGMManager> finder = new ComponentFinderWithTag<BGMManager>("BGMManager");

  AudioSource[] _bgms;

  BGMType? _currentBGM;

  static bool bgmEnabled
  {
    get
    {
      return bool.Parse(PlayerPrefs.GetString("bgmEnabled", bool.TrueString));
    }
    set
    {
      PlayerPrefs.SetString("bgmEnabled", value.ToString());
    }
  }

  static BGMType lastBGM
  {
    get
    {
      // Enum.Parse throws if the stored text is not a BGMType name.
      return (BGMType)Enum.Parse(typeof(BGMType), PlayerPrefs.GetString("lastBGM", "Main"));
    }
    set
    {
      PlayerPrefs.SetString("lastBGM", value.ToString());
    }
  }

  public bool GetBGMEnabled()
  {
    return bgmEnabled;
  }

  public void SetBGMEnabled(bool value)
  {
    bgmEnabled = value;
    if (bgmEnabled)
    {
      // NOTE 本当はCurrentBGMで読んだほうがいいけど、設定工数削減のためLastBGMを使用する
      PlayLastBGM();
      AudioListener.volume = 1;
    }
    else
    {
      StopAllBGMs();
      AudioListener.volume = 0;
    }
  }

  public void PlayBGM(BGMType bgmType)
  {
    if (!bgmEnabled)
    {
      return;
    }
    if (_currentBGM == bgmType)
    {
      return;
    }

    // NOTE SEと違ってBGMはpitch変えたりしないと思いますので、それに応じて最適化します
    foreach (var bgm in _bgms)
    {
      // Tracks are matched by GameObject name; for example, BGMType.Main plays the child named
      // "Main" and stops the rest.
      if (bgm.name == bgmType.ToString())
      {
        bgm.Play();
      }
      else
      {
        bgm.Stop();
      }
    }
    _currentBGM = lastBGM = bgmType;
  }

  void Awake()
  {
    _bgms = GetComponentsInChildren<AudioSource>();

    if (bgmEnabled)
    {
      lastBGM = BGMType.Main;
      PlayLastBGM();
      AudioListener.volume = 1;
    }
    else
    {
      AudioListener.volume = 0;
    }
  }

  void StopAllBGMs()
  {
    foreach (var bgm in _bgms)
    {
      bgm.Stop();
    }
    // Cleared so that the next PlayBGM call is not skipped as already playing.
    _currentBGM = null;
  }

  void PlayLastBGM()
  {
    PlayBGM(lastBGM);
  }
}
