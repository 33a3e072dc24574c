// Stand-in of the Unity engine: the player loop (Host, driven by the start program and the tests; not a Unity API) and its message dispatch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
  public static class Host
  {
    /// <summary>The labels and buttons drawn in the last OnGUI pass.</summary>
    public static List<string> guiLabels = new List<string>();

    /// <summary>Every Debug.Log* line of the run.</summary>
    public static List<string> log = new List<string>();

    static string click;

    /// <summary>Destroys every scene object at once (no messages), time and frame back to 0, fresh input, GUI, assets, prefs and random seed 0.</summary>
    public static void Reset(string persistentDataPath)
    {
      foreach (var go in Engine.objects)
      {
        go.destroyed = true;
        foreach (var c in go.components) c.destroyed = true;
      }
      Engine.objects.Clear();
      Engine.behaviours.Clear();
      Engine.destroyQueue.Clear();
      Time.ticks = 0;
      Time.frameCount = 0;
      Input.held = false;
      Input.downFrame = -1;
      Input.upFrame = -1;
      Input.mousePosition = Vector3.zero;
      guiLabels.Clear();
      log.Clear();
      click = null;
      Resources.cache.Clear();
      Application.persistentDataPath = persistentDataPath;
      PlayerPrefs.Reload();
      Random.InitState(0);
    }

    /// <summary>One frame: pending Start, Update, coroutines, pending Start, LateUpdate, OnGUI, due Destroys, then time += 1/60.</summary>
    public static void Frame()
    {
      Time.frameCount++;
      StartPending();
      foreach (var mb in Engine.behaviours.ToArray()) if (Running(mb)) Engine.Call(mb, "Update");
      foreach (var mb in Engine.behaviours.ToArray())
        foreach (var c in mb.coroutines.ToArray()) if (mb && mb.go.live && c.stepped != Time.frameCount) c.Step();
      // As Unity, what Update made starts before LateUpdate.
      StartPending();
      foreach (var mb in Engine.behaviours.ToArray()) if (Running(mb)) Engine.Call(mb, "LateUpdate");
      guiLabels.Clear();
      foreach (var mb in Engine.behaviours.ToArray()) if (Running(mb)) Engine.Call(mb, "OnGUI");
      click = null;
      var due = Engine.destroyQueue.Where(p => p.Value <= Time.time + 1e-4f).ToList();
      Engine.destroyQueue.RemoveAll(due.Contains);
      foreach (var p in due) Engine.DestroyNow(p.Key);
      Time.ticks++;
    }

    public static void Frames(int n)
    {
      for (int i = 0; i < n; i++) Frame();
    }

    /// <summary>Frames until s seconds of game time have passed.</summary>
    public static void Seconds(float s) { Frames((int)Math.Ceiling(s * 60 - 1e-3)); }

    public static void Pause() { SendAll("OnApplicationPause", true); }

    public static void Resume() { SendAll("OnApplicationPause", false); }

    public static void Quit() { SendAll("OnApplicationQuit", null); }

    /// <summary>A touch on go: press, release, and a frame more for what it started.</summary>
    public static void Tap(GameObject go)
    {
      Press(go, true);
      Press(go, false);
      Frame();
    }

    /// <summary>Presses or releases at go's screen point (the middle of its collider, or its position if it has none), and a frame; the UI camera hands the touch to what is in front there.</summary>
    public static void Press(GameObject go, bool pressed)
    {
      if (!go || !go.live) throw new InvalidOperationException("Tap: " + (go ? go.name : "null") + " is not active in the scene");
      var collider = go.GetComponent<Collider>();
      var point = collider != null ? collider.bounds.center : go.transform.position;
      Input.mousePosition = new Vector3(point.x, point.y, 0);
      Input.held = pressed;
      if (pressed) Input.downFrame = Time.frameCount + 1;
      else Input.upFrame = Time.frameCount + 1;
      Frame();
    }

    /// <summary>The next OnGUI pass makes the button (or toggle) with this label return true.</summary>
    public static void ClickGui(string label) { click = label; }

    internal static bool DrawButton(string text)
    {
      guiLabels.Add(text);
      if (click == null || text != click) return false;
      click = null;
      return true;
    }

    static void StartPending()
    {
      for (var pending = Pending(); pending.Length > 0; pending = Pending())
        foreach (var mb in pending)
          if (!mb.started && mb.enabled && mb.go.live)
          {
            mb.started = true;
            Engine.Call(mb, "Start");
          }
    }

    static MonoBehaviour[] Pending() { return Engine.behaviours.Where(mb => mb && !mb.started && mb.enabled && mb.go.live).ToArray(); }

    static bool Running(MonoBehaviour mb) { return mb && mb.started && mb.enabled && mb.go.live; }

    static void SendAll(string message, object value)
    {
      foreach (var mb in Engine.behaviours.ToArray()) if (mb && mb.go.live) Engine.Send(mb, message, value, value != null);
    }
  }

  internal static class Engine
  {
    internal static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
    internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
    static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
    static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

    internal static void Register(GameObject go)
    {
      go.inScene = true;
      objects.Add(go);
    }

    /// <summary>Runs Awake/OnEnable or OnDisable for go's tree if its life state changed from was.</summary>
    internal static void Transition(GameObject go, bool was)
    {
      bool now = go.live;
      if (now && !was) ActivateTree(go);
      else if (was && !now) DeactivateTree(go);
    }

    static void ActivateTree(GameObject go)
    {
      foreach (var c in go.components.ToArray()) if (go.live) Activate(c);
      foreach (var child in go.transform.children.ToArray()) if (child.gameObject.live) ActivateTree(child.gameObject);
    }

    internal static void Activate(Component c)
    {
      var mb = c as MonoBehaviour;
      if (mb == null || !mb) return;
      if (!mb.awoken)
      {
        mb.awoken = true;
        behaviours.Add(mb);
        Call(mb, "Awake");
      }
      if (mb && mb.enabled && mb.go.live) Call(mb, "OnEnable");
    }

    static void DeactivateTree(GameObject go)
    {
      foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
      {
        if (mb.awoken && mb.enabled && mb) Call(mb, "OnDisable");
        mb.StopAllCoroutines();
      }
      foreach (var child in go.transform.children.ToArray()) if (child.gameObject.activeSelf) DeactivateTree(child.gameObject);
    }

    internal static void DestroyNow(Object o)
    {
      if (!o || o is Transform) return;
      var go = o as GameObject;
      if (go != null)
      {
        if (go.live) DeactivateTree(go);
        DestroyTree(go);
        var parent = go.transform.parent;
        if (parent != null) parent.children.Remove(go.transform);
        return;
      }
      var mb = o as MonoBehaviour;
      if (mb != null)
      {
        if (mb.awoken && mb.enabled && mb.go.live) Call(mb, "OnDisable");
        End(mb);
      }
      var c = o as Component;
      if (c != null) c.go.components.Remove(c);
      o.destroyed = true;
    }

    static void DestroyTree(GameObject go)
    {
      foreach (var child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
      foreach (var mb in go.components.OfType<MonoBehaviour>()) End(mb);
      foreach (var c in go.components) c.destroyed = true;
      go.destroyed = true;
      objects.Remove(go);
    }

    /// <summary>Stops mb's coroutines, sends OnDestroy if it woke, and takes it out of the player loop.</summary>
    static void End(MonoBehaviour mb)
    {
      mb.StopAllCoroutines();
      if (mb.awoken) Call(mb, "OnDestroy");
      behaviours.Remove(mb);
    }

    internal static void Call(MonoBehaviour mb, string name) { Send(mb, name, null, false); }

    /// <summary>Calls mb's method of that name (private too; with value if it takes one); an IEnumerator result runs as a coroutine.</summary>
    internal static bool Send(MonoBehaviour mb, string name, object value, bool hasValue)
    {
      var method = Find(mb.GetType(), name, hasValue);
      if (method == null) return false;
      try
      {
        var result = method.Invoke(mb, method.GetParameters().Length == 1 ? new[] { value } : null);
        if (result is IEnumerator) mb.StartCoroutine((IEnumerator)result);
      }
      catch (TargetInvocationException e)
      {
        Debug.LogError(e.InnerException);
      }
      return true;
    }

    static MethodInfo Find(Type type, string name, bool hasValue)
    {
      var key = type.FullName + ":" + name + ":" + hasValue;
      MethodInfo m;
      if (methods.TryGetValue(key, out m)) return m;
      const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
      for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
        m = t.GetMethods(flags).Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethodDefinition)
          .OrderBy(x => x.GetParameters().Length == (hasValue ? 1 : 0) ? 0 : 1).FirstOrDefault();
      return methods[key] = m;
    }

    /// <summary>A class by name (plain, full, or in UnityEngine) from the loaded assemblies and the game's, or null.</summary>
    internal static Type FindType(string name, Type baseType)
    {
      Type t;
      if (types.TryGetValue(name, out t)) return t;
      foreach (var assemblyName in new[] { "Assembly-CSharp-firstpass", "Assembly-CSharp" })
        try { Assembly.Load(new AssemblyName(assemblyName)); } catch (IOException) { }
      t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(Types)
        .FirstOrDefault(x => (x.FullName == name || x.FullName == "UnityEngine." + name) && baseType.IsAssignableFrom(x));
      if (t != null) types[name] = t;
      return t;
    }

    static IEnumerable<Type> Types(Assembly a)
    {
      try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null); }
    }
  }
}
