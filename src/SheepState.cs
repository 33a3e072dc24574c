/// <summary>
/// Lists the two states a sheep can be in: naked or woolly.
/// </summary>
public enum SheepState {
	Naked,
	Woolly
}
