// Stand-in of the Unity engine: Component, Behaviour and SendMessageOptions.
using System;

namespace UnityEngine
{
  public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

  public class Component : Object
  {
    internal GameObject go;

    public GameObject gameObject { get { return go; } }
    public Transform transform { get { return go.transform; } }
    public Collider collider { get { return go.GetComponent<Collider>(); } }
    public Camera camera { get { return go.GetComponent<Camera>(); } }
    public AudioSource audio { get { return go.GetComponent<AudioSource>(); } }

    public T GetComponent<T>() { return go.GetComponent<T>(); }
    public Component GetComponent(Type type) { return go.GetComponent(type); }
    public T[] GetComponents<T>() { return go.GetComponents<T>(); }
    public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
    public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }

    public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
    {
      go.SendMessage(methodName, value, options);
    }
  }

  public class Behaviour : Component
  {
    bool _enabled = true;

    /// <summary>OnEnable/OnDisable run when it changes on an object active in the scene.</summary>
    public bool enabled
    {
      get { return _enabled; }
      set
      {
        if (_enabled == value) return;
        _enabled = value;
        var mb = this as MonoBehaviour;
        if (mb != null && mb.awoken && go.live && !destroyed) Engine.Call(mb, value ? "OnEnable" : "OnDisable");
      }
    }
  }
}
