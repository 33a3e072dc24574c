// Stand-in of the Unity engine: Transform, the hierarchy and placement (world = parent world + parent lossyScale * local; rotation kept, not applied).
using System.Collections.Generic;

namespace UnityEngine
{
  /// <summary>
  /// In this stub an out-of-range index throws the list's ArgumentOutOfRangeException, where Unity
  /// throws its own UnityException for a child out of bounds.
  /// </summary>
  public class Transform : Component
  {
    internal readonly List<Transform> children = new List<Transform>();
    Transform _parent;

    public Vector3 localPosition { get; set; }
    public Vector3 localScale { get; set; } = Vector3.one;
    public Quaternion localRotation { get; set; } = Quaternion.identity;

    public Transform parent { get { return _parent; } set { SetParent(value, true); } }
    public int childCount { get { return children.Count; } }
    public Transform GetChild(int index) { return children[index]; }

    public Vector3 lossyScale
    {
      get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
    }

    public Vector3 position
    {
      get { return _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition); }
      set { localPosition = _parent == null ? value : Divide(value - _parent.position, _parent.lossyScale); }
    }

    public Quaternion rotation
    {
      get { return _parent == null ? localRotation : Multiply(_parent.rotation, localRotation); }
      set
      {
        var p = _parent == null ? Quaternion.identity : _parent.rotation;
        localRotation = Multiply(new Quaternion(-p.x, -p.y, -p.z, p.w), value);
      }
    }

    public void SetParent(Transform newParent, bool worldPositionStays)
    {
      if (newParent == _parent) return;
      Vector3 pos = position, scale = lossyScale;
      var rot = rotation;
      bool was = go.live;
      if (_parent != null) _parent.children.Remove(this);
      _parent = newParent;
      if (_parent != null) _parent.children.Add(this);
      if (worldPositionStays)
      {
        position = pos;
        localScale = _parent == null ? scale : Divide(scale, _parent.lossyScale);
        rotation = rot;
      }
      Engine.Transition(go, was);
    }

    /// <summary>The descendant at a path of child names such as "A/B".</summary>
    public Transform Find(string name)
    {
      var t = this;
      foreach (var part in name.Split('/'))
      {
        t = t.children.Find(c => c.name == part);
        if (t == null) return null;
      }
      return t;
    }

    static Vector3 Divide(Vector3 a, Vector3 b)
    {
      return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
    }

    static Quaternion Multiply(Quaternion a, Quaternion b)
    {
      return new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
        a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    }
  }
}
