// Stand-in of the Unity engine: Time and Input, driven by the Host (1/60 s a frame; the pointer set by Host.Tap).
namespace UnityEngine
{
  public static class Time
  {
    internal const float step = 1f / 60;
    internal static int ticks;

    public static float time { get { return ticks / 60f; } }
    public static float deltaTime { get { return step; } }
    public static int frameCount { get; internal set; }
    public static float realtimeSinceStartup { get { return time; } }
  }

  public static class Input
  {
    internal static bool held;
    internal static int downFrame = -1;
    internal static int upFrame = -1;

    public static Vector3 mousePosition { get; internal set; }

    public static bool GetMouseButton(int button) { return button == 0 && held; }

    public static bool GetMouseButtonDown(int button) { return button == 0 && held && downFrame == Time.frameCount; }

    public static bool GetMouseButtonUp(int button) { return button == 0 && !held && upFrame == Time.frameCount; }
  }
}
