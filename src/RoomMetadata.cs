/// <summary>
/// Background cage item metadata, with the carrot amounts needed to unlock it.
/// </summary>
public class RoomMetadata : CageItemMetadata
{
	public UnlockRequirement[] unlockRequirements;
}
