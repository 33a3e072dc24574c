/// <summary>
/// A carrot is harvestable once it is timeToBeHarvestable seconds old, until it is harvested;
/// setting harvestable false harvests it and true makes it ripe. Only a carrot that is not
/// harvestable may be replaced.
/// </summary>
public class CarrotStatus : FieldItemStatus
{
    public bool harvested;

    public override bool harvestable
    {
        get { return !harvested && (System.DateTime.UtcNow - birthtime).TotalSeconds >= metadata.timeToBeHarvestable; }
        set
        {
            harvested = !value;
            if (value) birthtime = System.DateTime.UtcNow.AddSeconds(-metadata.timeToBeHarvestable);
        }
    }

    public override bool replaceableWithNewOne
    {
        get { return !harvestable; }
    }
}
