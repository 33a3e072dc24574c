/// <summary>
/// Why a carrot dialog is shown; NewCarrot is its only value.
/// </summary>
public enum CarrotFoundMessageType {
	NewCarrot
}
