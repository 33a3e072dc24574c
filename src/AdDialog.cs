/// <summary>
/// The ad dialog offered on the Field; its content is in its prefab.
/// </summary>
public class AdDialog : Dialog
{
}
