/*
 * Loads every CharacterMetadata under the "Sub Characters" resources folder into a lookup keyed by
 * id. A scene component creates the concrete settings at Awake and hands them out through a static
 * accessor.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class SubCharacterSettings {
	private Dictionary<string, CharacterMetadata> _subCharacters;

	public SubCharacterSettings() {
		_subCharacters = new Dictionary<string, CharacterMetadata>();
		foreach (CharacterMetadata character in Resources.LoadAll("Sub Characters",
		                                            typeof(CharacterMetadata))) {
			// Dictionary.Add throws on a duplicate id.
			_subCharacters.Add(character.id, character);
		}
	}

	public Dictionary<string, CharacterMetadata> subCharacters {
		get { return _subCharacters; }
	}

	/// <summary>
	/// Base values are no AI class name and "Normal" as the default sub character; subclasses
	/// override them.
	/// </summary>
	public virtual string subCharacterAIClassName {
		get { return null; }
	}

	public virtual string defaultSubCharacter {
		get { return "Normal"; }
	}
}

public class SubCharacterSettingsManager : MonoBehaviour {
	public static readonly ComponentFinderWithTag<SubCharacterSettingsManager> finder =
		new ComponentFinderWithTag<SubCharacterSettingsManager>("SubCharacterSettingsManager");

	/// <summary>
	/// Returns null until the found manager's Awake has run.
	/// </summary>
	public static SubCharacterSettings cachedSettings {
		get {
			return finder.cached.settings;
		}
	}

	private SubCharacterSettings _settings;

	public SubCharacterSettings settings {
		get { return _settings; }
	}

	private void Awake () {
		_settings = new RabbitSubCharacterSettings ();
	}
}
