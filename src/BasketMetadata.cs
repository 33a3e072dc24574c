/// <summary>
/// A basket is the rabbit's feeding cage item; expRate and expPerWool come from BallMetadata.
/// </summary>
public class BasketMetadata : BallMetadata
{
}
