/// <summary>
/// A tutorial phase run by TutorialManager; phases run in ascending order.
/// </summary>
public interface ITutorialPhase {
	int order { get; }
}
