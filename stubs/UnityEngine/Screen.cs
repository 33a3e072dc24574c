// Stand-in of the Unity engine: Screen and ScreenOrientation, a portrait 640x1136 phone screen.
namespace UnityEngine
{
  public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4 }

  public static class Screen
  {
    public static int width { get { return 640; } }
    public static int height { get { return 1136; } }
    public static ScreenOrientation orientation { get { return ScreenOrientation.Portrait; } }
  }
}
