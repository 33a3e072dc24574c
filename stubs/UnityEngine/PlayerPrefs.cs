// Stand-in of the Unity engine: PlayerPrefs, kept in PlayerPrefs.json under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
  public static class PlayerPrefs
  {
    static Dictionary<string, object> _values;

    static string path { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

    static Dictionary<string, object> values
    {
      get
      {
        if (_values == null)
          Reload();
        return _values;
      }
    }

    /// <summary>Reads the file again (the Host calls it after changing persistentDataPath).</summary>
    internal static void Reload()
    {
      _values = new Dictionary<string, object>();
      if (!File.Exists(path))
        return;
      foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)))
        _values[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? (object)pair.Value.GetInt32() : pair.Value.GetString();
    }

    public static int GetInt(string key, int defaultValue)
    {
      object value;
      return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
    }

    public static string GetString(string key, string defaultValue)
    {
      object value;
      return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
    }

    public static void SetInt(string key, int value) { Set(key, value); }

    public static void SetString(string key, string value) { Set(key, value); }

    static void Save() { File.WriteAllText(path, JsonSerializer.Serialize(values)); }

    /// <summary>
    /// Each set writes the file at once, where Unity keeps changes in memory until PlayerPrefs.Save
    /// or quit.
    /// </summary>
    static void Set(string key, object value)
    {
      values[key] = value;
      Save();
    }
  }
}
