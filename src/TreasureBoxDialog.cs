/// <summary>
/// Asks whether to watch a video for the treasure box's reward (OK) or not (Cancel).
/// </summary>
public class TreasureBoxDialog : ConfirmationDialog
{
}
