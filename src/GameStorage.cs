/*
 * Keeps the whole game state as one Hashtable, read from and written to game.json under the
 * persistent data path. LoadGame reads only once. SaveGame refuses to write before a load or while
 * the locker is locked.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using MiniJSON;
using UnityEngine;

public class GameStorage : MonoBehaviour
{
	public Hashtable game { get { return _game; } }

	public bool hasGameLoaded { get { return _game != null; } }

	public Locker locker { get { return _locker; } }

	private static string savePath
	{
		get { return Path.Combine(Application.persistentDataPath, "game.json"); }
	}

	private Hashtable _game;
	private Locker _locker = new Locker();

	public void LoadGame()
	{
		if (_game != null) return;

		if (File.Exists(savePath))
		{
			string json = File.ReadAllText(savePath);
			// The parsed JSON root is copied into a new Hashtable. If the file is missing, an
			// empty game is started instead.
			_game = new Hashtable(Json.Deserialize(json) as IDictionary);
		}
		else
		{
			_game = new Hashtable();
		}
		Debug.Log("Game loaded.", this);
	}

	public void SaveGame()
	{
		if (hasGameLoaded == false)
		{
			Debug.LogError("SaveGame failed！ The game has not yet loaded.", this);
			return;
		}

		if (_locker.isLocked)
		{
			Debug.Log("The game cannot be saved because GameStorage is currently locked.", this);
			return;
		}

		string json = Json.Serialize(_game);
		File.WriteAllText(savePath, json);

		Debug.Log("Game saved.", this);
	}
}
