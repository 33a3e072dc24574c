/*
 * Credits the player with an item's primary and secondary products, scaled by a multiplier, then
 * saves. A batch of generated items is credited without saving each one and saved once at the end.
 */
using UnityEngine;

public static class FieldProductAcquisition
{
    private static ICountableItemsData countableItemsData
    {
        get { return DataFinder.Cached<ICountableItemsData>(); }
    }

    #region Public Interface
    public static void AcquireProduct(FieldItemMetadata itemMetadata, int multiplier = 1, bool skipSave = false)
    {
        var productItem = countableItemsData.GetItem(itemMetadata.productItemType);
        // For example, a productCount of 2 with a multiplier of 3 adds 6.
        productItem.Acquire(itemMetadata.productCount * multiplier);
        var secondaryProductItem = countableItemsData.GetItem(itemMetadata.secondaryProductItemType);
        secondaryProductItem.Acquire(itemMetadata.secondaryProductCount * multiplier);

        if (skipSave)
        {
            return;
        }
        
        SaveManager.finder.cached.Save();
    }
    
    public static void AcquireGeneratedProducts(IGeneratedFieldItems generatedItems)
    {
        foreach (var item in generatedItems.GetGeneratedItems())
        {
            // skipSave avoids one save per item kind; the single Save after the loop covers them
            // all.
            AcquireProduct(item.item, item.amount, skipSave:true);
        }

        SaveManager.finder.cached.Save();
    }
    #endregion
}
