// Stand-in of the Unity engine: Object, the base of everything the engine owns (name, Instantiate, Destroy, null when destroyed).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
  public class Object
  {
    string _name = "";
    internal bool destroyed;

    public string name
    {
      get { var c = this as Component; return c != null && c.gameObject != null ? c.gameObject.name : _name; }
      set { var c = this as Component; if (c != null && c.gameObject != null) c.gameObject.name = value; else _name = value; }
    }

    public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

    public static bool operator ==(Object a, Object b)
    {
      bool an = !a, bn = !b;
      return an || bn ? an && bn : ReferenceEquals(a, b);
    }

    public static bool operator !=(Object a, Object b) { return !(a == b); }

    public override bool Equals(object other) { return other is Object ? this == (Object)other : other == null && !this; }

    public override int GetHashCode() { return base.GetHashCode(); }

    public override string ToString() { return name + " (" + GetType().FullName + ")"; }

    internal Object Copy()
    {
      var copy = (Object)MemberwiseClone();
      copy.destroyed = false;
      return copy;
    }

    public static Object Instantiate(Object original) { return Cloner.Instantiate(original); }

    public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Instantiate(original); }

    /// <summary>Destroyed at the end of the current frame.</summary>
    public static void Destroy(Object obj) { Destroy(obj, 0); }

    /// <summary>Destroyed at the end of the first frame when t more seconds of game time have passed.</summary>
    public static void Destroy(Object obj, float t)
    {
      if (obj) Engine.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
    }
  }
}
