/*
 * Handles saving the game storage. It raises saving before each write and saved after it, loads
 * the storage in Start, and saves when the app pauses or quits.
 */
using System;
using MiniJSON;
using UnityEngine;

public class SaveManager : MonoBehaviour
{
	public static readonly ComponentFinderWithTag<SaveManager> finder = new ComponentFinderWithTag<SaveManager>("SaveManager");
	
	public GameStorage storage;

	public event EventHandler saving;
	public event EventHandler saved;

	public void Save()
	{
		// Before a load, nothing happens, not even the events.
		if (storage.hasGameLoaded)
		{
			OnSaving(EventArgs.Empty);
			storage.SaveGame();
			OnSaved(EventArgs.Empty);
		}
	}

	protected virtual void OnSaving(EventArgs e)
	{
		if (saving != null) saving(this, e);
	}

	protected virtual void OnSaved(EventArgs e)
	{
		if (saved != null) saved(this, e);
	}

	private void Start()
	{
		storage.LoadGame();
	}

	void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			Save();
		}
	}

	void OnApplicationQuit()
	{
		Save();
	}
}
