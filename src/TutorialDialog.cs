/// <summary>
/// A tutorial message; the phase sets its localization key.
/// </summary>
public class TutorialDialog : Dialog
{
	public UILocalize message;
}
