// Stand-in of the Unity engine: Random, the seedable global random generator.
namespace UnityEngine
{
  public static class Random
  {
    static System.Random generator = new System.Random();

    public static void InitState(int seed) { generator = new System.Random(seed); }

    /// <summary>A float in [0, 1], both ends included.</summary>
    public static float value { get { return generator.Next((1 << 24) + 1) / (float)(1 << 24); } }

    /// <summary>A float in [min, max], both ends included.</summary>
    public static float Range(float min, float max) { return min + (max - min) * value; }

    /// <summary>An int in [min, max), the max excluded; min when max is not above it.</summary>
    public static int Range(int min, int max) { return max > min ? generator.Next(min, max) : min; }
  }
}
