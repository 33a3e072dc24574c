// Stand-in of the Unity engine: Collider, BoxCollider, Camera, Ray, RaycastHit, Physics.Raycast/RaycastAll and LayerMask (boxes axis-aligned, rotation ignored).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
  public class Collider : Component
  {
    public bool enabled { get; set; } = true;

    /// <summary>The world box.</summary>
    public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
  }

  public class BoxCollider : Collider
  {
    public Vector3 center;
    public Vector3 size = Vector3.one;

    public override Bounds bounds
    {
      get
      {
        var s = transform.lossyScale;
        var size = Vector3.Scale(s, this.size);
        return new Bounds(transform.position + Vector3.Scale(s, center), new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)));
      }
    }
  }

  /// <summary>Looks along +z: screen point (x, y) is world (x, y).</summary>
  public class Camera : Behaviour
  {
    public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, -1000), new Vector3(0, 0, 1)); }
  }

  public struct Ray
  {
    public Ray(Vector3 origin, Vector3 direction) : this() { this.origin = origin; this.direction = direction.normalized; }

    public Vector3 origin { get; set; }
    public Vector3 direction { get; set; }
  }

  public struct RaycastHit
  {
    public Collider collider { get; internal set; }
    public float distance { get; internal set; }
  }

  public static class Physics
  {
    /// <summary>The nearest of RaycastAll's hits (the first found of equally near ones).</summary>
    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
    {
      var hits = RaycastAll(ray, maxDistance, layerMask);
      hitInfo = hits.OrderBy(h => h.distance).FirstOrDefault();
      return hits.Length > 0;
    }

    /// <summary>Every enabled collider, on a live object of a layer in layerMask, whose world box the ray enters.</summary>
    public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
    {
      var hits = new List<RaycastHit>();
      foreach (var go in Engine.objects.ToArray())
      {
        if (!go.live || (layerMask & (1 << go.layer)) == 0) continue;
        foreach (var c in go.GetComponents<Collider>())
        {
          float d;
          if (c.enabled && Enter(ray, c.bounds, out d) && d <= maxDistance) hits.Add(new RaycastHit { collider = c, distance = d });
        }
      }
      return hits.ToArray();
    }

    static bool Enter(Ray ray, Bounds b, out float distance)
    {
      float near = 0, far = float.PositiveInfinity;
      float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
      float[] min = { b.min.x, b.min.y, b.min.z }, max = { b.max.x, b.max.y, b.max.z };
      distance = 0;
      for (int i = 0; i < 3; i++)
      {
        if (d[i] == 0)
        {
          if (o[i] < min[i] || o[i] > max[i]) return false;
          continue;
        }
        float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
        near = Math.Max(near, Math.Min(t1, t2));
        far = Math.Min(far, Math.Max(t1, t2));
        if (near > far) return false;
      }
      distance = near;
      return true;
    }
  }

  public struct LayerMask
  {
    static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "NGUI" };

    /// <summary>Unity's built-in layers, and the project's layer NGUI as 8; -1 if unknown.</summary>
    public static int NameToLayer(string layerName) { return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(names, layerName); }
  }
}
