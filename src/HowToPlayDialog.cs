/// <summary>
/// The help opened from Home; its pages are in its prefab.
/// </summary>
public class HowToPlayDialog : Dialog
{
}
