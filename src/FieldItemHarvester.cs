/*
 * On each frame that the primary mouse button is held, casts a ray from the first NGUI camera
 * against the NGUI layer and harvests any field item it hits. A harvest happens only when the
 * item's state manager accepts "Harvest". The products are then credited, and a new-carrot dialog
 * appears if none of that carrot was owned before.
 */
using UnityEngine;

public class FieldItemHarvester : MonoBehaviour
{
    public CarrotDialogManager carrotDialogManager;

    private static ICountableItemsData countableItemsData
    {
        get { return DataFinder.Cached<ICountableItemsData>(); }
    }

    #region Unity Lifecycle
    private void Update()
    {
        // GetMouseButton stays true while the button is held, so dragging across the field can
        // harvest several items.
        if (Input.GetMouseButton(0))
        {
            // Taps are ignored while the generator's IsBoosting flag is set.
            if (Field.finder.cached.itemGenerator.IsBoosting)
            {
                return;
            }

            Ray ray = UICamera.list[0].camera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("NGUI")))
            {
                // GetComponentInParent lets a hit on any child collider still find its item.
                var fieldItem = hit.collider.GetComponentInParent<FieldItem>();
                
                if (fieldItem != null)
                {
                    HarvestItem(fieldItem);
                }
            }
        }
    }
    #endregion
    
    #region Public Interface
    public void HarvestItem(FieldItem fieldItem)
    {
        if (fieldItem.stateManager.ChangeState("Harvest"))
        {
            // Read before AcquireProduct credits the secondary product, which would otherwise
            // raise the count above zero.
            var isNew = countableItemsData.GetItemCount(fieldItem.metadata.secondaryProductItemType) <= 0;
            FieldProductAcquisition.AcquireProduct(fieldItem.metadata);
            if (isNew)
            {
                carrotDialogManager.ShowDialog(fieldItem.metadata, CarrotFoundMessageType.NewCarrot);
            }
        }
    }
    #endregion
}
