/// <summary>
/// Background music tracks; each name equals its AudioSource's game object name under BGMManager.
/// </summary>
public enum BGMType {
	Main,
	Field
}
