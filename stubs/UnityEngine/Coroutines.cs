// Stand-in of the Unity engine: coroutines (Coroutine, YieldInstruction, WaitForSeconds, AsyncOperation) stepped by the player loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
  /// <summary>A yielded value that holds its coroutine while keepWaiting (e.g. WWW until it is done).</summary>
  internal interface IWaitable
  {
    bool keepWaiting { get; }
  }

  public class YieldInstruction { }

  public sealed class WaitForSeconds : YieldInstruction
  {
    internal readonly float seconds;

    public WaitForSeconds(float seconds) { this.seconds = seconds; }
  }

  public class AsyncOperation : YieldInstruction { }

  public sealed class Coroutine : YieldInstruction
  {
    readonly MonoBehaviour owner;
    readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
    float resumeAt;
    object waitingFor;
    internal bool done;
    internal int stepped = -1;

    internal Coroutine(MonoBehaviour owner, IEnumerator routine)
    {
      this.owner = owner;
      stack.Push(routine);
    }

    internal void Stop()
    {
      done = true;
      owner.coroutines.Remove(this);
    }

    bool Waiting
    {
      get
      {
        if (Time.time < resumeAt) return true;
        var w = waitingFor as IWaitable;
        if (w != null) return w.keepWaiting;
        var c = waitingFor as Coroutine;
        return c != null && !c.done;
      }
    }

    /// <summary>Runs to the next yield unless still waiting; a yielded enumerator runs nested at once.</summary>
    internal void Step()
    {
      if (done || Waiting) return;
      stepped = Time.frameCount;
      waitingFor = null;
      while (stack.Count > 0)
      {
        var top = stack.Peek();
        bool more;
        try { more = top.MoveNext(); }
        catch (Exception e)
        {
          Debug.LogError(e);
          break;
        }
        if (!more)
        {
          stack.Pop();
          continue;
        }
        if (done) return;
        var value = top.Current;
        if (value is IEnumerator)
        {
          stack.Push((IEnumerator)value);
          continue;
        }
        if (value is WaitForSeconds) resumeAt = Time.time + ((WaitForSeconds)value).seconds;
        else waitingFor = value;
        return;
      }
      Stop();
    }
  }
}
