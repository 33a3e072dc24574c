/*
 * Owns the item holders found among its children and places, clears and saves the field items in
 * them. On Start it restores the saved items for this field's id through the field settings.
 * DumpItems writes them back together with a UTC logout time. Random placement picks among holders
 * that are empty or whose item's status allows replacement.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Linq;
using System.Collections.Generic;

public class Field : MonoBehaviour
{
    public static readonly ComponentFinderWithTag<Field> finder = new ComponentFinderWithTag<Field>("Field");

    public FieldMetadata fieldMetadata;
    /// <summary>
    /// Base sprite depth: each item's depth is this plus its holder's relativeDepth, so 10 and 3
    /// give 13.
    /// </summary>
    public int topRowDepth;

    private FieldItemHolder[] _itemHolders;
    private FieldItemGenerator _itemGenerator;

    public IEnumerable<FieldItemHolder> itemHolders
    {
        get { return _itemHolders; }
    }

    public IEnumerable<FieldItem> items
    {
        // Skips holders without an item; Unity's bool conversion also drops destroyed objects.
        get { return itemHolders.Where(h => h.item).Select(h => h.item); }
    }

    public FieldItemGenerator itemGenerator
    {
        get { return _itemGenerator; }
    }

    private static AppSettings settings
    {
        get { return AppSettingsManager.cachedSettings; }
    }

    private IFieldData fieldData
    {
        get { return DataFinder.Cached<IFieldData>(); }
    }

    public bool PlaceItemAt(FieldItemStatus status, FieldItemHolder holder)
    {
        Vector3 initialLocalPosition = Vector3.zero;
        // DestroyItem returns true only when an item was removed, and only then does the new item
        // start 100 units lower with replaced set.
        var newItemCreatingMotionRequired = holder.DestroyItem();

        // Loads and instantiates the "Field Item" prefab from Resources on every placement.
        var item = (FieldItem)Instantiate(Resources.Load("Field Item", typeof(FieldItem)));
        item.transform.parent = holder.transform;
        item.transform.localPosition = initialLocalPosition;
        if (newItemCreatingMotionRequired)
        {
            item.transform.localPosition += Vector3.down * 100;
            item.replaced = true;
        }
        item.transform.localScale = Vector3.one;
        item.status = status;
        item.sprite.depth = topRowDepth + holder.relativeDepth;
    
        holder.item = item;

        // Always returns true; only PlaceItemAtRandomLocation can return false, when no holder
        // qualifies.
        return true;
    }

    public bool PlaceItemAtRandomLocation(FieldItemStatus status)
    {
        // A holder whose item has a non-replaceable status is never chosen.
        var holder = ChooseOne(_itemHolders.Where(h => h.isEmpty || (h.item && h.item.status.replaceableWithNewOne)).ToArray());
        if (holder != null)
        {
            return PlaceItemAt(status, holder);
        }
        else
        {
            return false;
        }
    }

    public void DestroyAllItems()
    {
        // Only the GameObjects are destroyed; the holders' item fields are not cleared here.
        foreach (var item in items)
        {
            Destroy(item.gameObject);
        }
    }

    public void DumpItems()
    {
        var settingsManager = AppSettingsManager.finder.Cached();
        // Nothing is saved when no settings manager is found.
        if (settingsManager)
        {
            fieldData.fieldItems[fieldMetadata.id] = settingsManager.settings.fieldSettings.DumpItems(this);
            fieldData.SetLogoutTime(fieldMetadata.id, DateTime.UtcNow);
        }
    }

    private static T ChooseOne<T>(T[] array)
    {
        // The integer Random.Range excludes its upper bound, so the index falls in 0 to Length-1.
        // An empty array gives default, which is null for holders.
        return array.Length > 0 ? array[UnityEngine.Random.Range(0, array.Length)] : default(T);
    }

    #region Unity Lifecycles
    private void Awake()
    {
        // Sorting by name fixes the holder order regardless of their order in the hierarchy.
        _itemHolders = GetComponentsInChildren<FieldItemHolder>().OrderBy(h => h.name).ToArray();
        _itemGenerator = GetComponent<FieldItemGenerator>();
    }

    private void Start()
    {
        // A null saved entry falls back to an empty list, so the field starts with no items.
        settings.fieldSettings.LoadItems(this, (IList)fieldData.fieldItems[fieldMetadata.id] ?? new List<FieldItemMetadata>());

        BGMManager.finder.cached.PlayBGM(BGMType.Field);
    }
    #endregion
}
