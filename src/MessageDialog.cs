/// <summary>
/// A dialog with a text and a close button.
/// </summary>
public class MessageDialog : Dialog
{
	public UILabel label;

	public string text
	{
		get { return label.text; }
		set { label.text = value; }
	}
}
