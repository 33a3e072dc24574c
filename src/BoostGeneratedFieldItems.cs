/*
 * Counts how many times each kind of field item was generated, and hands the tallies back as
 * item-and-amount pairs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoostGeneratedFieldItems : IGeneratedFieldItems
{
    /// <summary>
    /// Holds one entry per distinct metadata, whose value is the number of AddGeneratedItem calls
    /// for it.
    /// </summary>
    private Dictionary<FieldItemMetadata, int> generatedItems = new Dictionary<FieldItemMetadata, int>();
    
    /// <summary>
    /// This is a lazy iterator, so adding items while a caller is still enumerating makes the
    /// dictionary throw.
    /// </summary>
    public IEnumerable<BoostGeneratedFieldItem> GetGeneratedItems()
    {
        foreach (var item in generatedItems.Keys)
        {
            yield return new BoostGeneratedFieldItem(item, generatedItems[item]);
        }
    }

    public void AddGeneratedItem(FieldItemMetadata metadata)
    {
        if (!generatedItems.ContainsKey(metadata))
        {
            generatedItems.Add(metadata, 0);
        }
        
        // The first call for a metadata inserts 0 and then increments it, so a stored count is
        // never below 1.
        generatedItems[metadata]++;
    }
}

public class BoostGeneratedFieldItem
{
    public readonly FieldItemMetadata item;
    public readonly int amount;
    
    public BoostGeneratedFieldItem(FieldItemMetadata metadata, int count)
    {
        item = metadata;
        amount = count;
    }
}
