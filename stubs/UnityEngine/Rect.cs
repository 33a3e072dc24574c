// Stand-in of the Unity engine: Rect, a 2D rectangle value.
namespace UnityEngine
{
  public struct Rect
  {
    public Rect(float x, float y, float width, float height)
    {
      this.x = x; this.y = y; this.width = width; this.height = height;
    }

    public float x { get; set; }
    public float y { get; set; }
    public float width { get; set; }
    public float height { get; set; }

    /// <summary>Setting an edge moves it and keeps the other edge, as Unity.</summary>
    public float xMax { get { return x + width; } set { width = value - x; } }
    public float yMax { get { return y + height; } set { height = value - y; } }
  }
}
