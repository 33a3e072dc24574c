using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Picks a field's items at random, weighted by chance, or by increasedChance while the player owns
/// the rare carrot; an item whose weight is 0 is never picked.
/// </summary>
public static class FieldItemMetadataPicker
{
    public static FieldItemMetadata PickRandomFieldItem(FieldMetadata field, bool hasRareCarrotItem)
    {
        return Pick(field.fieldItems, hasRareCarrotItem);
    }

    /// <summary>
    /// Picks among the items rarer than the commonest (rarity 2 or more), or any item if there is none.
    /// </summary>
    public static FieldItemMetadata PickRandomBoostedRareFieldItem(FieldMetadata field, bool hasRareCarrotItem)
    {
        return Pick(field.fieldItems.Where(i => i.rarity > 1), hasRareCarrotItem) ?? PickRandomFieldItem(field, hasRareCarrotItem);
    }

    private static FieldItemMetadata Pick(IEnumerable<FieldItemMetadata> items, bool hasRareCarrotItem)
    {
        var candidates = items.Where(i => Weight(i, hasRareCarrotItem) > 0).ToArray();
        var value = UnityEngine.Random.Range(0, candidates.Sum(i => Weight(i, hasRareCarrotItem)));
        foreach (var item in candidates)
        {
            value -= Weight(item, hasRareCarrotItem);
            if (value < 0)
            {
                return item;
            }
        }
        return null;
    }

    private static int Weight(FieldItemMetadata item, bool hasRareCarrotItem)
    {
        return hasRareCarrotItem ? item.increasedChance : item.chance;
    }
}
