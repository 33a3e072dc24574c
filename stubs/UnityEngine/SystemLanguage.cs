// Stand-in of the Unity engine: SystemLanguage, the device languages the game tells apart.
namespace UnityEngine
{
  public enum SystemLanguage { Chinese = 6, English = 10, Japanese = 22, Korean = 23 }
}
