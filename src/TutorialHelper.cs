/// <summary>
/// Finders of the buttons the tutorial locks and unlocks; each button's StateManager has the states
/// "Locked" and "Unlocked". The tags are the finders' names in PascalCase.
/// </summary>
public static class TutorialHelper
{
	public static readonly ComponentFinderWithTag<StateManager> fieldButton = new ComponentFinderWithTag<StateManager>("FieldButton");
	public static readonly ComponentFinderWithTag<StateManager> shopButton = new ComponentFinderWithTag<StateManager>("ShopButton");
	public static readonly ComponentFinderWithTag<StateManager> collectionButton = new ComponentFinderWithTag<StateManager>("CollectionButton");
	public static readonly ComponentFinderWithTag<StateManager> shopLineButton = new ComponentFinderWithTag<StateManager>("ShopLineButton");
	public static readonly ComponentFinderWithTag<StateManager> shopRoomButton = new ComponentFinderWithTag<StateManager>("ShopRoomButton");
	public static readonly ComponentFinderWithTag<StateManager> shopPurchasableItemsButton = new ComponentFinderWithTag<StateManager>("ShopPurchasableItemsButton");
	public static readonly ComponentFinderWithTag<StateManager> shopRewardButton = new ComponentFinderWithTag<StateManager>("ShopRewardButton");
}
