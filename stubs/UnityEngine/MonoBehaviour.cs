// Stand-in of the Unity engine: MonoBehaviour and ScriptableObject, the bases of the game's scripts and data assets.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
  public class MonoBehaviour : Behaviour
  {
    internal bool awoken;
    internal bool started;
    internal readonly List<Coroutine> coroutines = new List<Coroutine>();

    public Coroutine StartCoroutine(IEnumerator routine)
    {
      var c = new Coroutine(this, routine);
      coroutines.Add(c);
      c.Step();
      return c;
    }

    public void StopAllCoroutines()
    {
      foreach (var c in coroutines.ToArray()) c.Stop();
    }
  }

  public class ScriptableObject : Object { }
}
