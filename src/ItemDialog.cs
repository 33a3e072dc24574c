/// <summary>
/// The item explanation opened from Home; its content is in its prefab.
/// </summary>
public class ItemDialog : Dialog
{
}
