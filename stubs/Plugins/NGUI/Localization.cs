// Stand-in for NGUI's Localization and UILocalize, reading the table asset Resources/Localization (a LocalizationTable).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>The localization table: one column per language, one entry per key.</summary>
public class LocalizationTable : ScriptableObject
{
	[Serializable]
	public class Entry
	{
		public string key;
		public string[] values;
	}

	public string[] languages = new string[0];
	public List<Entry> entries = new List<Entry>();
}

public static class Localization
{
	static LocalizationTable mTable;
	static Dictionary<string, string[]> mDictionary;
	static string mLanguage;

	/// <summary>The selected column; an unknown language reads the first column.</summary>
	public static string language { get { return mLanguage; } set { mLanguage = value; } }

	static bool Load()
	{
		if (mTable == null) {
			mTable = Resources.Load("Localization") as LocalizationTable;
			mDictionary = new Dictionary<string, string[]>();
			if (mTable != null) {
				foreach (var e in mTable.entries) mDictionary[e.key] = e.values;
			}
		}
		return mTable != null;
	}

	/// <summary>The text of the key in the current language (the first language's text if empty); a missing key returns the key.</summary>
	public static string Get(string key)
	{
		string[] values;
		if (key == null || !Load() || !mDictionary.TryGetValue(key, out values) || values == null || values.Length == 0) {
			return key;
		}
		int index = Math.Max(0, Array.IndexOf(mTable.languages, language));
		var s = index < values.Length ? values[index] : null;
		return string.IsNullOrEmpty(s) ? values[0] : s;
	}
}

/// <summary>Sets the UILabel on the same object to the localized text of key, on start, on enable and when key changes.</summary>
public class UILocalize : MonoBehaviour
{
	public string key;

	bool mStarted;
	string mShownKey;
	string mShownLanguage;

	void OnEnable()
	{
		if (mStarted) OnLocalize();
	}

	void Start()
	{
		mStarted = true;
		OnLocalize();
	}

	void Update()
	{
		if (key != mShownKey || Localization.language != mShownLanguage) OnLocalize();
	}

	void OnLocalize()
	{
		var label = GetComponent<UILabel>();
		if (string.IsNullOrEmpty(key) && label != null) key = label.text;
		mShownKey = key;
		mShownLanguage = Localization.language;
		if (!string.IsNullOrEmpty(key) && label != null) label.text = Localization.Get(key);
	}
}
