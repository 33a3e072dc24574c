/*
 * Base status of a placed field item, holding its metadata and birth time. Here harvestable and
 * replaceableWithNewOne are fixed to false and left virtual for subclasses.
 */
using System;

public class FieldItemStatus
{
    private FieldItemMetadata _metadata;
    private DateTime _birthtime;

    public FieldItemMetadata metadata
    {
        get { return _metadata; }
        set { _metadata = value; }
    }

    public DateTime birthtime
    {
        get { return _birthtime; }
        set { _birthtime = value; }
    }

    public virtual bool harvestable
    {
        get { return false; }
        // The setter ignores its value, so assigning true still leaves harvestable false.
        set { }
    }

    public virtual bool replaceableWithNewOne
    {
        get { return false; }
    }
}
