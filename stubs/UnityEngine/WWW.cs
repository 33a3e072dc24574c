// Stand-in of the Unity engine: WWW, a real HTTP GET run on a background task.
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
  public sealed class WWW : IDisposable, IWaitable
  {
    static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

    /// <summary>If set, replaces the scheme, host and port of every URL (e.g. "http://127.0.0.1:8080"); UNITY_WWW_URL_OVERRIDE by default.</summary>
    public static string urlOverride = Environment.GetEnvironmentVariable("UNITY_WWW_URL_OVERRIDE");

    readonly CancellationTokenSource cancel = new CancellationTokenSource();
    readonly Task task;
    string _error;
    string _text = "";

    public WWW(string url)
    {
      if (!string.IsNullOrEmpty(urlOverride))
        url = urlOverride.TrimEnd('/') + new Uri(url).PathAndQuery;
      task = Task.Run(() => Get(url));
    }

    /// <summary>A coroutine yielding this resumes in the next frame, which waits for the download (so runs are deterministic).</summary>
    bool IWaitable.keepWaiting
    {
      get
      {
        task.Wait();
        return false;
      }
    }

    /// <summary>Null on success; waits for the download.</summary>
    public string error { get { task.Wait(); return _error; } }

    /// <summary>The body; waits for the download.</summary>
    public string text { get { task.Wait(); return _text; } }

    public void Dispose() { cancel.Cancel(); }

    void Get(string url)
    {
      try
      {
        using (var response = client.GetAsync(url, cancel.Token).Result)
        {
          _text = response.Content.ReadAsStringAsync().Result;
          if (!response.IsSuccessStatusCode)
            _error = (int)response.StatusCode + " " + response.ReasonPhrase;
        }
      }
      catch (Exception e)
      {
        _error = e.GetBaseException().Message;
      }
    }
  }
}
