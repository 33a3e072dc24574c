// Stand-in of the Unity engine: GameObject, a named node of components in the scene or in a prefab.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
  public sealed class GameObject : Object
  {
    internal readonly List<Component> components = new List<Component>();
    internal bool inScene;
    internal bool _active = true;
    readonly Transform _transform;

    public GameObject(string name) : this(name, true) { }

    internal GameObject(string name, bool inScene)
    {
      this.name = name;
      _transform = new Transform();
      Attach(_transform);
      if (inScene) Engine.Register(this);
    }

    public Transform transform { get { return _transform; } }
    /// <summary>
    /// Any string is taken as a tag here, where Unity throws when the tag is not defined.
    /// </summary>
    public string tag { get; set; } = "Untagged";
    public int layer { get; set; }
    public AudioSource audio { get { return GetComponent<AudioSource>(); } }
    public bool activeSelf { get { return _active; } }

    public bool activeInHierarchy
    {
      get { return _active && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
    }

    /// <summary>Whether the life cycle runs for it: in the scene and active in hierarchy.</summary>
    internal bool live { get { return inScene && !destroyed && activeInHierarchy; } }

    public void SetActive(bool value)
    {
      if (_active == value) return;
      bool was = live;
      _active = value;
      Engine.Transition(this, was);
    }

    internal void Attach(Component c)
    {
      c.go = this;
      components.Add(c);
    }

    public T GetComponent<T>()
    {
      foreach (var c in components) if (c is T) return (T)(object)c;
      return default(T);
    }

    public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

    public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

    public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

    public T[] GetComponentsInChildren<T>(bool includeInactive = false)
    {
      var list = new List<T>();
      Collect(this, includeInactive, list);
      return list.ToArray();
    }

    static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
    {
      if (!includeInactive && !go.activeInHierarchy) return;
      list.AddRange(go.components.OfType<T>());
      foreach (var child in go._transform.children) Collect(child.gameObject, includeInactive, list);
    }

    public T GetComponentInParent<T>()
    {
      for (var t = _transform; t != null; t = t.parent)
        if (t.gameObject.activeInHierarchy)
        {
          var c = t.gameObject.GetComponent<T>();
          if (c != null) return c;
        }
      return default(T);
    }

    public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

    /// <summary>Unity 4: the class name is looked up in every loaded assembly.</summary>
    public Component AddComponent(string className) { return AddComponent(Engine.FindType(className, typeof(Component))); }

    public Component AddComponent(Type componentType)
    {
      var c = (Component)Activator.CreateInstance(componentType, true);
      Attach(c);
      if (live) Engine.Activate(c);
      return c;
    }

    public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
    {
      if (!live) return;
      bool received = false;
      foreach (var c in components.ToArray())
        if (c is MonoBehaviour && c) received |= Engine.Send((MonoBehaviour)c, methodName, value, true);
      if (!received && options == SendMessageOptions.RequireReceiver)
        Debug.LogError("SendMessage " + methodName + " has no receiver!");
    }

    public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(go => go.name == name && go.live); }

    /// <summary>
    /// A tag that is not defined gives null here, and an empty array from FindGameObjectsWithTag
    /// below, where Unity throws.
    /// </summary>
    public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(go => go.tag == tag && go.live); }

    public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(go => go.tag == tag && go.live).ToArray(); }
  }
}
