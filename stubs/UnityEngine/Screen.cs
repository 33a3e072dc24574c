// Stand-in of the Unity engine: Screen and ScreenOrientation, a portrait 640x1136 phone screen.
namespace UnityEngine
{
  public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4 }

  public static class Screen
  {
    static Screen()
    {
      width = 640;
      height = 1136;
      orientation = ScreenOrientation.Portrait;
    }

    public static int width { get; internal set; }
    public static int height { get; internal set; }
    public static ScreenOrientation orientation { get; set; }
  }
}
