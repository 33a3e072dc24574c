// Stand-in of the Unity engine: GUI, GUILayout and GUILayoutOption, immediate mode that records what is drawn and returns the Host's clicks.
namespace UnityEngine
{
  public sealed class GUILayoutOption { }

  public static class GUI
  {
    public delegate void WindowFunction(int id);

    public static Matrix4x4 matrix { get; set; }

    public static bool Button(Rect position, string text) { return Host.DrawButton(text); }

    public static void DragWindow(Rect position) { }

    /// <summary>Draws the window's contents at once; the title is recorded as a label.</summary>
    public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
    {
      Host.guiLabels.Add(text);
      func(id);
      return clientRect;
    }
  }

  public static class GUILayout
  {
    public static void BeginHorizontal(params GUILayoutOption[] options) { }
    public static void EndHorizontal() { }
    public static void BeginVertical(params GUILayoutOption[] options) { }
    public static void EndVertical() { }
    public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
    public static void EndScrollView() { }
    public static void Space(float pixels) { }
    public static bool Button(string text, params GUILayoutOption[] options) { return Host.DrawButton(text); }
    public static void Label(string text, params GUILayoutOption[] options) { Host.guiLabels.Add(text); }

    /// <summary>Flips when the Host clicks its text.</summary>
    public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return Host.DrawButton(text) ? !value : value; }
  }
}
