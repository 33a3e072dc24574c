/// <summary>
/// Shows the reward taken from the treasure box.
/// </summary>
public class TreasureItemDialog : Dialog
{
	public UISprite itemSprite;
	public UILabel label;
}
