// Stand-in of the Unity engine: Material, Shader, Texture and Texture2D, blank render assets.
namespace UnityEngine
{
  public class Shader : Object
  {
    /// <summary>Every shader name is available on this device.</summary>
    public static Shader Find(string name) { return new Shader { name = name }; }
  }

  public class Material : Object
  {
    public Shader shader;
    public Color color = Color.white;
    public Texture mainTexture;

    public Material(Shader shader) { this.shader = shader; }
  }

  public class Texture : Object { }

  public class Texture2D : Texture { }
}
