/*
 * Runs one ad-controller query on its own short-lived GameObject. Create stores the query values
 * and hooks finished so that the caller's callback receives the result and the GameObject is then
 * destroyed. Unity later runs Start as a coroutine, which sends the query and sets the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class AdControllerRequest : MonoBehaviour
{
  public enum Result
  {
    None,
    True,
    False,
    Error,
  }

  string _name;
  string _type;
  string _version;
  /// <summary>
  /// Set only by Create; an instance added any other way reports Error from Start without sending
  /// anything.
  /// </summary>
  bool _start;
  Result _result;

  public event EventHandler finished;

  public static AdControllerRequest Create(string name, string type, string version, Action<Result> onFinished)
  {
    var go = new GameObject("Ad Controller Request");
    var request = go.AddComponent<AdControllerRequest>();
    request._name = name;
    request._type = type;
    request._version = version;
    request._start = true;
    request.finished += (sender, e) =>
    {
      var self = (AdControllerRequest)sender;
      onFinished(self.result);
      Destroy(go);
    };

    return request;
  }

  public Result result
  {
    get
    {
      return _result;
    }
  }

  /// <summary>
  /// Each path through Start calls this once, so the callback from Create runs once before the
  /// object is destroyed.
  /// </summary>
  protected virtual void OnFinished(EventArgs e)
  {
    if (finished != null)
    {
      finished(this, e);
    }
  }


  IEnumerator Start()
  {
    if (!_start)
    {
      _result = Result.Error;
      OnFinished(EventArgs.Empty);
      yield break;
    }

    var url = string.Format("http://adcontroller.example/wadctrl.php?name={0}&type={1}&version={2}", _name, _type, _version);
    using (var www = new WWW(url))
    {
      yield return www;

      // A transport failure gives Error. Otherwise a body of exactly "1" gives True, and any other
      // body, an empty one included, gives False.
      var isError = !string.IsNullOrEmpty(www.error);
      if (isError)
      {
        _result = Result.Error;
        OnFinished(EventArgs.Empty);
        yield break;
      }

      if (www.text == "1")
      {
        _result = Result.True;
        OnFinished(EventArgs.Empty);
      }
      else
      {
        _result = Result.False;
        OnFinished(EventArgs.Empty);
      }
    }
  }
}
