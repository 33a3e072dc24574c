/*
 * Character asset with an id, a number, named animation groups and an evolution level.
 * Localization keys are built from the id; id 3, for example, gives Hamster_3_SHORT_NAME.
 * Instances sort by evolution level. Random animations are picked from the group whose name
 * matches the requested type. The base versions of the loop and evolve checks return false, and
 * subclasses such as cat metadata override them.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class CharacterMetadata : ScriptableObject, IComparable<CharacterMetadata>
{
    public string id;
    public int number;
    public CharacterAnimationGroup[] animationGroups;
    public int evolutionLevel = 1;

    public virtual string fullDisplayNameLocalizationKey
    {
        get
        {
            return string.Format("Hamster_{0}_FULL_NAME", id);
        }
    }

    public virtual string shortDisplayNameLocalizationKey
    {
        get
        {
            return string.Format("Hamster_{0}_SHORT_NAME", id);
        }
    }

    public virtual string descriptionLocalizationKey
    {
        get
        {
            return string.Format("Hamster_{0}_DESCRIPTION", id);
        }
    }

    public virtual int CompareTo(CharacterMetadata other)
    {
        // This throws if other is null. Equal levels compare as 0, so their relative order after
        // sorting is not fixed.
        return this.evolutionLevel.CompareTo(other.evolutionLevel);
    }

    public virtual CharacterAnimationGroup GetAnimationGroup(string type)
    {
        // Returns null when no group has that name; with duplicate names the first one wins.
        return animationGroups.FirstOrDefault((g) => {
            return g.name == type;
        });
    }

    public virtual AnimationOnAtlas GetRandomAnimation(string type)
    {
        var group = GetAnimationGroup(type);
        // A missing group and an empty group both log an error and yield null, so callers must
        // handle null.
        if (group == null) {
            Debug.LogError(string.Format("Animation group of type `{0}' not found!", type), this);
            return null;
        }

        if (group.animations.Length <= 0) {
            Debug.LogError(string.Format("Animation group of type `{0}' has not animation!", type), this);
            return null;
        }

        return ChooseOne (group.animations);
    }

    public virtual bool IsLoopAnimation(string type)
    {
        return false;
    }

    public virtual bool CanEvolve(EvolutionRequirements requirements)
    {
        return false;
    }

    private static T ChooseOne<T>(IList<T> list)
    {
        if (list.Count <= 0) {
            return default(T);
        }
        // The integer overload of Range excludes its maximum, so the index stays within 0 to Count
        // - 1.
        return list [UnityEngine.Random.Range (0, list.Count)];
    }
}

[System.Serializable]
public class CharacterAnimationGroup
{
    public string name;
    public AnimationOnAtlas[] animations;
}
