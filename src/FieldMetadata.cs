using UnityEngine;
using System.Linq;

/// <summary>
/// One field: its items, the level that unlocks it, its background prefab and its screen. Loaded
/// from Resources "Fields".
/// </summary>
public class FieldMetadata : ScriptableObject
{
    public string id;
    public FieldItemMetadata[] fieldItems;
    public int UnlockLevel = 1;
    public string bgFileResourcesPath;
    public string screenName = "Field";

    private static int level
    {
        get { return DataFinder.Cached<ILevelData>().level; }
    }

    public bool IsUnlocked()
    {
        return level >= UnlockLevel;
    }

    /// <summary>
    /// True at exactly the level that unlocks this field.
    /// </summary>
    public bool equalUnlockLevel()
    {
        return level == UnlockLevel;
    }

    public string GetFieldScreenName()
    {
        return screenName;
    }

    public static FieldMetadata[] GetAllFieldMetadataFiles()
    {
        return Resources.LoadAll<FieldMetadata>("Fields");
    }

    /// <summary>
    /// Returns null if no field has the id.
    /// </summary>
    public static FieldMetadata GetFieldMetadata(string id)
    {
        return GetAllFieldMetadataFiles().FirstOrDefault(f => f.id == id);
    }
}
