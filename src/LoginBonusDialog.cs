/// <summary>
/// Tells the login bonus received.
/// </summary>
public class LoginBonusDialog : Dialog
{
	public UILabel message;
}
