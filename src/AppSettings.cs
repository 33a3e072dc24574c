/*
 * Base application settings for a subclass to extend. The constructor loads all CharacterMetadata,
 * CageItemMetadata, FieldItemMetadata and FieldProductMetadata assets from their Resources folders
 * into lookup tables keyed by id, and the read-only properties expose these tables. The virtual
 * members return default sub-settings and values. AppSettingsManager creates the concrete
 * subclass, and callers reach it through AppSettingsManager.cachedSettings.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public abstract class AppSettings
{
  readonly Dictionary<string, CharacterMetadata> _characters;
  readonly Dictionary<string, Dictionary<string, CageItemMetadata>> _cageItems;
  readonly Dictionary<string, FieldItemMetadata> _fieldItems;
  readonly Dictionary<string, FieldProductMetadata> _fieldProducts;

  public AppSettings()
  {
    _characters = new Dictionary<string, CharacterMetadata>();
    foreach (CharacterMetadata obj in Resources.LoadAll("Characters", typeof(CharacterMetadata)))
    {
      // Dictionary.Add throws ArgumentException on a repeated id, so two assets in one folder that
      // share an id stop construction.
      _characters.Add(obj.id, obj);
    }

    _cageItems = new Dictionary<string, Dictionary<string, CageItemMetadata>>();
    foreach (CageItemMetadata obj in Resources.LoadAll("Cage Items", typeof(CageItemMetadata)))
    {
      // Cage items are grouped by type and then by id, so all items whose type is "Background"
      // share one inner dictionary.
      _cageItems.SetDefault(obj.type, () => new Dictionary<string, CageItemMetadata>()).Add(obj.id, obj);
    }

    _fieldItems = new Dictionary<string, FieldItemMetadata>();
    foreach (FieldItemMetadata obj in Resources.LoadAll("Field Items", typeof(FieldItemMetadata)))
    {
      _fieldItems.Add(obj.id, obj);
    }

    _fieldProducts = new Dictionary<string, FieldProductMetadata>();
    foreach (FieldProductMetadata obj in Resources.LoadAll("Field Products", typeof(FieldProductMetadata)))
    {
      _fieldProducts.Add(obj.id, obj);
    }
  }

  /// <summary>
  /// Each sub-settings getter builds a new default object on every read, so state set on a returned
  /// object is not kept. Subclasses override these getters to supply their own settings.
  /// </summary>
  public virtual LevelSettings levelSettings
  {
    get
    {
      return new LevelSettings();
    }
  }

  public virtual CountableItemsSettings countableItemsSettings
  {
    get
    {
      return new CountableItemsSettings();
    }
  }

  public virtual CageItemsSettings cageItemsSettings
  {
    get
    {
      return new CageItemsSettings();
    }
  }

  public virtual FieldSettings fieldSettings
  {
    get
    {
      return new FieldSettings();
    }
  }

  public virtual LoginBonusSettings loginBonusSettings
  {
    get
    {
      return new LoginBonusSettings();
    }
  }

  public virtual AssetPathsSettings assetPathsSettings
  {
    get
    {
      return new AssetPathsSettings();
    }
  }

  public virtual IAPSettings iapSettings
  {
    get
    {
      return new IAPSettings();
    }
  }

  public Dictionary<string, CharacterMetadata> characters
  {
    get
    {
      return _characters;
    }
  }

  public Dictionary<string, Dictionary<string, CageItemMetadata>> cageItems
  {
    get
    {
      return _cageItems;
    }
  }

  public Dictionary<string, FieldItemMetadata> fieldItems
  {
    get
    {
      return _fieldItems;
    }
  }

  public Dictionary<string, FieldProductMetadata> fieldProducts
  {
    get
    {
      return _fieldProducts;
    }
  }

  public virtual string lineStoreURL
  {
    get
    {
      return null;
    }
  }

  public virtual string characterAIClassName
  {
    get
    {
      return null;
    }
  }

  public virtual string defaultCharacter
  {
    get
    {
      return "Normal";
    }
  }

  /// <summary>
  /// How long the treasure box stays hidden after it was opened.
  /// </summary>
  public virtual System.TimeSpan treasureBoxInterval
  {
    get
    {
      return System.TimeSpan.FromHours(1);
    }
  }

  /// <summary>
  /// Sorts characters by CharacterMetadata's own ordering and keeps those whose CanEvolve accepts
  /// the requirements. It returns the last of them, the highest-ordered match, or null when none
  /// match.
  /// </summary>
  public virtual CharacterMetadata GetEvolution(EvolutionRequirements requirements)
  {
    return _characters
      .Values
        .OrderBy(c => c)
        .Where(c => c.CanEvolve(requirements))
        .LastOrDefault();
  }

  public virtual EvolutionRequirements GetEvolutionRequirements()
  {
    return null;
  }

  /// <summary>
  /// Returning false makes AppAdControllerRequest send nothing, so its callbacks never run.
  /// </summary>
  public virtual bool GetAdControllerParameters(out string appName, out string version)
  {
    appName = null;
    version = null;
    return false;
  }

  public virtual DebugGUI.Control GetDebugGUIControl(string type)
  {
    return new DebugGUI.Control();
  }
}
