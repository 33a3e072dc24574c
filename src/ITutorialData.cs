/// <summary>
/// Holds the tutorial's progress as a single readable and writable integer.
/// </summary>
public interface ITutorialData {
	int progress { get; set; }
}
