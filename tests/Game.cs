using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's scene on a save folder of its own (random seed 0), with the save written
/// first if given, and runs a few frames.
/// </summary>
public static class Game
{
	/// <summary>A save past the tutorial, logged in today: it boots to Home with no popup.</summary>
	public static string Finished(string more = "")
	{
		return "{\"tutorial\": {\"progress\": 100}, \"login_bonus\": {\"last_updated_at\": " + DateTime.UtcNow.ToBinary() + "}" + more + "}";
	}

	public static string path;

	public static void Start(string save = null, string forcedLanguage = null)
	{
		path = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Restart(save, forcedLanguage);
	}

	/// <summary>Starts again on the same folder.</summary>
	public static void Restart(string save = null, string forcedLanguage = null)
	{
		Host.Reset(path);
		if (save != null) File.WriteAllText(savePath, save);
		GoogleAnalyticsTracker.hits.Clear();
		Scene.Build(forcedLanguage);
		Host.Frames(3);
	}

	public static string savePath { get { return Path.Combine(path, "game.json"); } }

	/// <summary>A value of the save file, e.g. Saved("tutorial", "progress").</summary>
	public static long Saved(string table, string key)
	{
		var game = (IDictionary)MiniJSON.Json.Deserialize(File.ReadAllText(savePath));
		return (long)((IDictionary)game[table])[key];
	}

	public static string screen { get { return ScreenManager.finder.cached.stateManager.currentStateName; } }

	public static Dialog dialog { get { return DialogManager.finder.cached.current; } }

	public static IEnumerable<string> labels
	{
		get { return UIRoot.list.SelectMany(r => r.GetComponentsInChildren<UILabel>()).Where(l => l.enabled).Select(l => l.text); }
	}

	public static ICountableItemsData items { get { return DataFinder.Cached<ICountableItemsData>(); } }
}
