// Stand-in of the Unity engine: Resources, the assets under Resources/ next to the program (one JSON file per asset, cached by path).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
  public static class Resources
  {
    internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

    internal static string root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

    public static Object Load(string path) { return Load(path, typeof(Object)); }

    public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

    /// <summary>The asset at path if it is of the type; for a component type, that component of the prefab's root.</summary>
    public static Object Load(string path, Type systemTypeInstance) { return Pick(LoadMain(path.Trim('/')), systemTypeInstance); }

    /// <summary>Every asset of the type in the folder and its subfolders (in path order), or the file at path.</summary>
    public static Object[] LoadAll(string path, Type systemTypeInstance)
    {
      path = path.Trim('/');
      var dir = Path.Combine(root, path);
      var paths = Directory.Exists(dir)
        ? Directory.GetFiles(dir, "*.json", SearchOption.AllDirectories).Select(f => Path.GetRelativePath(root, f).Replace('\\', '/')).Select(f => f.Substring(0, f.Length - 5))
        : new[] { path };
      return paths.OrderBy(p => p, StringComparer.Ordinal).Select(p => Pick(LoadMain(p), systemTypeInstance)).Where(o => o != null).ToArray();
    }

    public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }

    public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

    static Object Pick(Object main, Type type)
    {
      if (main == null || type.IsInstanceOfType(main)) return main;
      var go = main as GameObject;
      return go != null && typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : null;
    }

    static Object LoadMain(string path)
    {
      Object o;
      if (cache.TryGetValue(path, out o) && o) return o;
      var file = Path.Combine(root, path + ".json");
      return File.Exists(file) ? AssetLoader.Read(path, file) : null;
    }
  }
}
