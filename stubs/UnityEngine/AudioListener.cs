// Stand-in of the Unity engine: AudioListener, the master volume.
namespace UnityEngine
{
  public static class AudioListener
  {
    static AudioListener() { volume = 1; }

    public static float volume { get; set; }
  }
}
