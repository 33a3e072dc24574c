using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: builds the main scene and delivers the commands read from standard input, one a line;
/// the game only runs on wait, tap and gui. The log is the engine's Debug output.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Host.Reset(Application.persistentDataPath);
		Scene.Build();
		string line;
		while ((line = Console.ReadLine()) != null) {
			var words = line.Trim().Split(new[] { ' ' }, 2);
			var arg = words.Length > 1 ? words[1].Trim() : "";
			try {
				switch (words[0]) {
				case "tap": Host.Tap(Find(arg)); break;
				case "wait": Host.Seconds(float.Parse(arg, CultureInfo.InvariantCulture)); break;
				case "pause": Host.Pause(); break;
				case "resume": Host.Resume(); break;
				case "quit": Host.Quit(); return;
				case "show": Show(); break;
				case "gui": Host.ClickGui(arg); Host.Frame(); break;
				case "review": ReviewRequestWindow.Respond(Enum.Parse<ReviewRequestWindow.UserResponse>(arg)); break;
				case "": break;
				default: Console.WriteLine("unknown command: " + line); break;
				}
			} catch (Exception e) when (e is InvalidOperationException || e is FormatException) {
				Console.WriteLine(e.Message);
			}
		}
		Host.Quit();
	}

	/// <summary>NAME: the active object of that name; NAME#N: the N-th active one under the UI roots.</summary>
	static GameObject Find(string arg)
	{
		var hash = arg.LastIndexOf('#');
		if (hash < 0) return GameObject.Find(arg);
		var name = arg.Substring(0, hash);
		return UIRoot.list.SelectMany(root => root.GetComponentsInChildren<Transform>()).Where(t => t.name == name)
			.Select(t => t.gameObject).ElementAtOrDefault(int.Parse(arg.Substring(hash + 1)) - 1);
	}

	static void Show()
	{
		Console.WriteLine("screen: " + ScreenManager.finder.cached.stateManager.currentStateName);
		Console.WriteLine("dialogs: " + string.Join(", ", DialogManager.finder.cached.GetComponentsInChildren<Dialog>().Select(d => d.GetType().Name)));
		var arrow = TutorialArrow.finder.cached.target;
		if (arrow)
			Console.WriteLine("arrow: " + arrow.name);
		foreach (var label in UIRoot.list.SelectMany(root => root.GetComponentsInChildren<UILabel>()))
			if (label.enabled && label.text != "")
				Console.WriteLine("label: " + label.text);
		if (Host.guiLabels.Count > 0)
			Console.WriteLine("gui: " + string.Join(" | ", Host.guiLabels));
	}
}
