// Stand-in of the Unity engine: Mathf, float math helpers.
using System;

namespace UnityEngine
{
  public struct Mathf
  {
    public const float PI = 3.14159274f;
    public const float Infinity = float.PositiveInfinity;
    public const float Deg2Rad = PI / 180f;

    public static float Abs(float f) { return Math.Abs(f); }
    public static float Max(float a, float b) { return a > b ? a : b; }
    public static int Min(int a, int b) { return a < b ? a : b; }
    public static float Sin(float f) { return (float)Math.Sin(f); }
    public static float Cos(float f) { return (float)Math.Cos(f); }
    public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
    /// <summary>Rounds half to even, as Unity.</summary>
    public static float Round(float f) { return (float)Math.Round(f); }
    public static int RoundToInt(float f) { return (int)Math.Round(f); }
    public static int FloorToInt(float f) { return (int)Math.Floor(f); }
    public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
    public static float Clamp01(float value) { return value < 0 ? 0 : value > 1 ? 1 : value; }

    public static bool Approximately(float a, float b)
    {
      return Math.Abs(b - a) < Math.Max(1E-06f * Math.Max(Math.Abs(a), Math.Abs(b)), float.Epsilon * 8);
    }
  }
}
