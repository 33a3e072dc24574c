/*
 * Base login bonus rules for cumulative, consecutive and absence day counts. Every day count gets
 * an empty dictionary and an empty text here, so a subclass must override these to grant or
 * describe any bonus.
 */
using System.Collections.Generic;


public class LoginBonusSettings
{
  public virtual Dictionary<string, int> GetCumulativeBonus(int days)
  {
    return new Dictionary<string, int>();
  }

  public virtual Dictionary<string, int> GetConsecutiveBonus(int days)
  {
    return new Dictionary<string, int>();
  }

  public virtual Dictionary<string, int> GetAbsenceBonus(int days)
  {
    return new Dictionary<string, int>();
  }

  public virtual string FormatCumulativeBonus(int days)
  {
    return string.Empty;
  }

  public virtual string FormatConsecutiveBonus(int days)
  {
    return string.Empty;
  }

  public virtual string FormatAbsenceBonus(int days)
  {
    return string.Empty;
  }
}
