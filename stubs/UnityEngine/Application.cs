// Stand-in of the Unity engine: Application, the player's settings and device facts.
using System;
using System.IO;

namespace UnityEngine
{
  public static class Application
  {
    static string _persistentDataPath;

    /// <summary>Set by the Host; else UNITY_PERSISTENT_DATA_PATH; else a folder under the temp dir.</summary>
    public static string persistentDataPath
    {
      get
      {
        if (_persistentDataPath == null)
        {
          var path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
          _persistentDataPath = string.IsNullOrEmpty(path) ? Path.Combine(Path.GetTempPath(), "UnityPersistentData") : path;
        }
        Directory.CreateDirectory(_persistentDataPath);
        return _persistentDataPath;
      }
      internal set { _persistentDataPath = value; }
    }

    /// <summary>UNITY_PLATFORM (a RuntimePlatform name), Android by default.</summary>
    public static RuntimePlatform platform { get { return FromEnvironment("UNITY_PLATFORM", RuntimePlatform.Android); } }

    /// <summary>UNITY_SYSTEM_LANGUAGE (a SystemLanguage name), English by default.</summary>
    public static SystemLanguage systemLanguage { get { return FromEnvironment("UNITY_SYSTEM_LANGUAGE", SystemLanguage.English); } }

    public static bool isPlaying { get { return true; } }

    public static int targetFrameRate { get; set; }

    static T FromEnvironment<T>(string variable, T fallback) where T : struct
    {
      var value = Environment.GetEnvironmentVariable(variable);
      return string.IsNullOrEmpty(value) ? fallback : (T)Enum.Parse(typeof(T), value);
    }
  }
}
