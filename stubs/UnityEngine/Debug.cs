// Stand-in of the Unity engine: Debug, the log, one line per call, kept in Host.log and written to standard output.
using System;

namespace UnityEngine
{
  public static class Debug
  {
    public static void Log(object message) { Write(message); }
    public static void Log(object message, Object context) { Write(message); }
    public static void LogError(object message) { Write(message); }
    public static void LogError(object message, Object context) { Write(message); }

    static void Write(object message)
    {
      var line = message == null ? "Null" : message.ToString();
      Host.log.Add(line);
      Console.WriteLine(line);
    }
  }
}
