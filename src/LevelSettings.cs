/// <summary>
/// Default level rules: a level cap of 99, and 100 experience required for every level.
/// </summary>
public class LevelSettings
{
  public virtual int maxLevel
  {
    get
    {
      return 99;
    }
  }

  public virtual int GetExpForLevel(int level)
  {
    return 100;
  }
}
