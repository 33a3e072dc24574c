// Stand-in of the Unity engine: Object.Instantiate, cloning a GameObject tree or an asset by its serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
  internal static class Cloner
  {
    const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    /// <summary>A GameObject (or a component's) tree is cloned into the scene, references into it re-pointed, then Awake/OnEnable run.</summary>
    internal static Object Instantiate(Object original)
    {
      if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
      var component = original as Component;
      var go = component != null ? component.gameObject : original as GameObject;
      var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
      if (go == null)
      {
        var copy = original.Copy();
        CopyFields(original, copy, map);
        copy.name = original.name + "(Clone)";
        return copy;
      }
      var root = CloneTree(go, map);
      foreach (var pair in map.ToArray())
        if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
      root.name = go.name + "(Clone)";
      root.transform.localPosition = go.transform.position;
      root.transform.localRotation = go.transform.rotation;
      foreach (var o in map.Values.OfType<GameObject>()) Engine.Register(o);
      Engine.Transition(root, false);
      return component != null ? map[component] : root;
    }

    static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
    {
      var go = new GameObject(src.name, false) { tag = src.tag, layer = src.layer };
      go._active = src._active;
      map[src] = go;
      map[src.transform] = go.transform;
      go.transform.localPosition = src.transform.localPosition;
      go.transform.localScale = src.transform.localScale;
      go.transform.localRotation = src.transform.localRotation;
      foreach (var c in src.components)
        if (!(c is Transform))
        {
          var copy = (Component)Activator.CreateInstance(c.GetType(), true);
          go.Attach(copy);
          map[c] = copy;
        }
      foreach (var child in src.transform.children) CloneTree(child.gameObject, map).transform.SetParent(go.transform, false);
      return go;
    }

    /// <summary>Serialized fields (public or [SerializeField]) of the game's classes, every field of the engine's own components.</summary>
    static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
    {
      for (var t = src.GetType(); t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
      {
        if (t == typeof(MonoBehaviour)) continue;
        bool engine = t.Assembly == typeof(Object).Assembly;
        foreach (var f in t.GetFields(Declared))
          if (engine ? !f.IsInitOnly : Serialized(f)) f.SetValue(dst, Copy(f.GetValue(src), map));
      }
    }

    internal static bool Serialized(FieldInfo f)
    {
      return !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && SerializedType(f.FieldType);
    }

    static bool SerializedType(Type t)
    {
      if (t.IsArray) return SerializedType(t.GetElementType());
      if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && SerializedType(t.GetGenericArguments()[0]);
      if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
      return t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");
    }

    static object Copy(object value, Dictionary<Object, Object> map)
    {
      if (value == null) return null;
      var o = value as Object;
      if (o != null)
      {
        Object mapped;
        return map.TryGetValue(o, out mapped) ? mapped : o;
      }
      var t = value.GetType();
      if (t.IsPrimitive || t.IsEnum || value is string) return value;
      var array = value as Array;
      if (array != null)
      {
        var copy = Array.CreateInstance(t.GetElementType(), array.Length);
        for (int i = 0; i < array.Length; i++) copy.SetValue(Copy(array.GetValue(i), map), i);
        return copy;
      }
      var list = value as IList;
      if (list != null)
      {
        var copy = (IList)Activator.CreateInstance(t);
        foreach (var item in list) copy.Add(Copy(item, map));
        return copy;
      }
      // A struct is returned as it is, so Object references inside a serializable struct still
      // point into the original's tree, where Unity's serialization re-points them into the clone.
      if (t.IsValueType) return value;
      var clone = Activator.CreateInstance(t, true);
      CopyFields(value, clone, map);
      return clone;
    }
  }
}
