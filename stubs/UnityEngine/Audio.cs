// Stand-in of the Unity engine: AudioClip and AudioSource, silent sound that keeps its play time.
namespace UnityEngine
{
  public class AudioClip : Object
  {
    /// <summary>Seconds.</summary>
    public float length;
  }

  public class AudioSource : Behaviour
  {
    public AudioClip clip;
    public bool loop;

    bool playing;
    float playedAt;

    /// <summary>From Play until Stop, or until the clip's length of game time has passed unless looping.</summary>
    public bool isPlaying { get { return playing && clip != null && (loop || Time.time - playedAt < clip.length); } }

    public void Play()
    {
      playing = true;
      playedAt = Time.time;
    }

    public void Stop() { playing = false; }
  }
}
