/// <summary>
/// Supplies the key strings for the countable item kinds money, booster, doubleExp and rareCarrot;
/// a subclass can override each one.
/// </summary>
public class CountableItemsSettings
{
  public virtual string moneyType
  {
    get
    {
      return "money";
    }
  }

  public virtual string boosterType
  {
    get
    {
      return "booster";
    }
  }

  public virtual string doubleExpType
  {
    get
    {
      return "doubleExp";
    }
  }

  public virtual string RareCarrotType
  {
    get
    {
      return "rareCarrot";
    }
  }
}
