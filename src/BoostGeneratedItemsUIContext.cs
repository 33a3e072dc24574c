/*
 * Builds the view model for boost results, with one entry per generated item. Each entry is
 * flagged as new when the player held none of that item's secondary product at the moment the
 * context was built.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoostGeneratedItemsUIContext
{
    public readonly IEnumerable<ItemViewContext> itemViews;
    
    public BoostGeneratedItemsUIContext(IGeneratedFieldItems generatedItems)
    {
        var itemViewContexts = new List<ItemViewContext>();
        foreach (var generatedItem in generatedItems.GetGeneratedItems())
        {
            itemViewContexts.Add(new ItemViewContext(generatedItem));
        }
        // The list is filled once here, so later changes to generatedItems are not reflected.
        itemViews = itemViewContexts;
    }
    
    public class ItemViewContext
    {
        public readonly bool wasNew;
        public readonly BoostGeneratedFieldItem generatedItem;
    
        public ItemViewContext(BoostGeneratedFieldItem item)
        {
            // The flag is computed at construction, so building the context after the products are
            // credited would leave every entry with a positive count and none flagged new.
            wasNew = IsGeneratedItemNew(item);
            generatedItem = item;
        }
        
        private static ICountableItemsData countableItemsData
        { 
            get { return DataFinder.Cached<ICountableItemsData>(); }
        }
        
        private static bool IsGeneratedItemNew(BoostGeneratedFieldItem generatedItem)
        {
            var count = countableItemsData.GetItemCount(generatedItem.item.secondaryProductItemType);
            // A count of 0 or less means new; for example, a count of 3 gives false.
            return count <= 0;
        }
    }
}
