/*
 * One slot in the field grid, with grid coordinates, a depth offset and at most one item.
 */
using UnityEngine;

public class FieldItemHolder : MonoBehaviour
{
    public string id;
    public int relativeDepth;
    public FieldItem item;
    public int x;
    public int y;
    
    public bool isEmpty
    {
        get { return item == null; }
    }

    public bool DestroyItem()
    {
        if (item)
        {
            Destroy(item.gameObject);
            // Cleared right away so isEmpty is true even before Unity finishes destroying the
            // object.
            item = null;
            return true;
        }
        return false;
    }
}
