/// <summary>
/// A character that gains experience and levels.
/// </summary>
public interface ILevelableCharacter
{
    LevelManager GetLevelManager();
}
