/*
 * Asset describing one kind of field item: what harvesting it yields, its chances to appear, its
 * rarity and growth time, its named animations, and localization keys built from its id.
 */
using UnityEngine;
using System;
using System.Linq;

public class FieldItemMetadata : ScriptableObject
{
    public string id;
    public int collectionSortOrder;
    public string productItemType;
    public int productCount;
    public string secondaryProductItemType;
    public int secondaryProductCount;
    public FieldItemAnimation[] animations;
    [Header("Chance to appear during normal growing")]
    public int chance = 1;
    public int increasedChance = 1;
    [Header("1 is most common")]
    [Range(1, 4)]
    public int rarity = 1;
    public float timeToBeHarvestable = 60;

    /// <summary>
    /// Only an alias of collectionSortOrder.
    /// </summary>
    public int number
    {
        get { return collectionSortOrder; }
    }

    /// <summary>
    /// Rarer items need fewer copies: rarity 1 needs 30, 2 needs 15, 3 needs 8, and any other
    /// value, including 4, needs 3.
    /// </summary>
    public int requiredForFullUnlock
    {
        get
        {
            switch (rarity)
            {
                case 1:
                    return 30;
                case 2:
                    return 15;
                case 3:
                    return 8;
                default:
                    return 3;
            }
        }
    }

    public AnimationOnAtlas GetAnimation(string name)
    {
        // Throws InvalidOperationException when no entry has this name; if names repeat, the first
        // match wins.
        return animations.First(group => group.name == name).animation;
    }

    public virtual string displayNameLocalizationKey
    {
        get
        {
            // For example, id abc gives "Carrot_abc_NAME".
            return string.Format("Carrot_{0}_NAME", id);
        }
    }

    public virtual string descriptionLocalizationKey
    {
        get
        {
            return string.Format("Carrot_{0}_DESCRIPTION", id);
        }
    }
}

/// <summary>
/// Serializable so that the animations array can be edited and stored in the asset.
/// </summary>
[System.Serializable]
public class FieldItemAnimation
{
    public string name;
    public AnimationOnAtlas animation;
}
