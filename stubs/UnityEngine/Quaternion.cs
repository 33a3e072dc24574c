// Stand-in of the Unity engine: Quaternion, a rotation value.
using System;

namespace UnityEngine
{
  public struct Quaternion
  {
    public float x;
    public float y;
    public float z;
    public float w;

    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

    public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

    /// <summary>Rotation by z, then x, then y degrees, as Unity.</summary>
    public static Quaternion Euler(float x, float y, float z)
    {
      double hx = x * Mathf.Deg2Rad / 2, hy = y * Mathf.Deg2Rad / 2, hz = z * Mathf.Deg2Rad / 2;
      double cx = Math.Cos(hx), sx = Math.Sin(hx), cy = Math.Cos(hy), sy = Math.Sin(hy), cz = Math.Cos(hz), sz = Math.Sin(hz);
      return new Quaternion(
        (float)(sx * cy * cz + cx * sy * sz),
        (float)(cx * sy * cz - sx * cy * sz),
        (float)(cx * cy * sz - sx * sy * cz),
        (float)(cx * cy * cz + sx * sy * sz));
    }
  }
}
