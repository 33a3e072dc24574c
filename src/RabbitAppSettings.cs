/*
 * Fills the shared AppSettings slots with rabbit-specific settings, building a new settings object
 * on every property read, so nothing is cached here. The login bonus settings are given a freshly
 * built countable items settings to take their booster and money types from, and the cage item
 * settings wrap the cageItems table. Evolution requirements are read from saved data at call time.
 * Debug GUI types without a case here fall back to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The rabbit app's settings: carrots, baskets, towers and ornaments, carrot fields, login bonuses
/// and products.
/// </summary>
public class RabbitAppSettings : AppSettings
{
  public override CountableItemsSettings countableItemsSettings
  {
    get
    {
      // Returning the rabbit subtype lets RabbitCountableItems.Carrots cast it and read
      // carrotsType.
      return new RabbitCountableItemsSettings();
    }
  }

  public override CageItemsSettings cageItemsSettings
  {
    get
    {
      return new RabbitCageItemsSettings(cageItems);
    }
  }

  public override FieldSettings fieldSettings
  {
    get
    {
      return new RabbitFieldSettings();
    }
  }

  public override LoginBonusSettings loginBonusSettings
  {
    get
    {
      // The bonuses take their booster and money type strings from this countable items settings.
      return new RabbitLoginBonusSettings(countableItemsSettings);
    }
  }

  public override AssetPathsSettings assetPathsSettings
  {
    get
    {
      return new RabbitAssetPathsSettings();
    }
  }

  public override IAPSettings iapSettings
  {
    get
    {
      return new RabbitIAPSettings();
    }
  }

  public override string characterAIClassName
  {
    get
    {
      // The class name of the character AI, which matches the RabbitAI component.
      return "RabbitAI";
    }
  }

  /// <summary>
  /// The player's level and the equipped basket, tower and ornament.
  /// </summary>
  public override EvolutionRequirements GetEvolutionRequirements()
  {
    // Read on each call, so the level and equipped items are the current ones.
    var cageItemsData = DataFinder.Cached<ICageItemsData>();
    return new RabbitEvolutionRequirements(
      DataFinder.Cached<ILevelData>().level,
      cageItemsData.Basket().current,
      cageItemsData.Tower().current,
      cageItemsData.Ornament().current);
  }

  public override DebugGUI.Control GetDebugGUIControl(string type)
  {
    switch (type)
    {
      case "Home": return RabbitHomeDebugGUIProvider.GetControl();
      // Both field screens share one debug control.
      case "Field":
      case "HillField": return NyankoFieldDebugGUIProvider.GetControl();
    }
    // Any other type gets the base class's control.
    return base.GetDebugGUIControl(type);
  }

  public class RabbitCountableItemsSettings : CountableItemsSettings
  {
    public virtual string carrotsType
    {
      get
      {
        return "carrots";
      }
    }
  }

  /// <summary>
  /// Each type's default item is its first one by number.
  /// </summary>
  class RabbitCageItemsSettings : CageItemsSettings
  {
    readonly Dictionary<string, Dictionary<string, CageItemMetadata>> _cageItems;

    public RabbitCageItemsSettings(Dictionary<string, Dictionary<string, CageItemMetadata>> cageItems)
    {
      _cageItems = cageItems;
    }

    public override string DefaultId(string type)
    {
      // Throws if the type is absent or has no items; numbers 3, 1 and 2 give the item numbered 1.
      return _cageItems[type].Values.OrderBy(m => m.number).First().id;
    }
  }

  /// <summary>
  /// Back after two days or more: 1 booster. Each day of a streak: 10 PP a day, at most 50. Every
  /// tenth login day: 3 boosters. Texts are localized formats of the days ({0}) and amount ({1}).
  /// </summary>
  class RabbitLoginBonusSettings : LoginBonusSettings
  {
    readonly CountableItemsSettings _items;

    public RabbitLoginBonusSettings(CountableItemsSettings items)
    {
      _items = items;
    }

    public override Dictionary<string, int> GetAbsenceBonus(int days)
    {
      // Zero or one day away defers to the base; three days away gives one booster.
      return days >= 2 ? Bonus(_items.boosterType, 1) : base.GetAbsenceBonus(days);
    }

    public override Dictionary<string, int> GetConsecutiveBonus(int days)
    {
      // The amount stops growing after five days: day 3 gives 30, day 8 gives 50.
      return Bonus(_items.moneyType, 10 * Math.Min(days, 5));
    }

    public override Dictionary<string, int> GetCumulativeBonus(int days)
    {
      // Day 0 is excluded even though 0 % 10 is 0; day 20 gives three boosters.
      return days > 0 && days % 10 == 0 ? Bonus(_items.boosterType, 3) : base.GetCumulativeBonus(days);
    }

    public override string FormatAbsenceBonus(int days)
    {
      return Format("LOGIN_BONUS_ABSENCE", days, GetAbsenceBonus(days));
    }

    public override string FormatConsecutiveBonus(int days)
    {
      return Format("LOGIN_BONUS_CONSECUTIVE", days, GetConsecutiveBonus(days));
    }

    public override string FormatCumulativeBonus(int days)
    {
      return Format("LOGIN_BONUS_CUMULATIVE", days, GetCumulativeBonus(days));
    }

    static Dictionary<string, int> Bonus(string type, int amount)
    {
      return new Dictionary<string, int> { { type, amount } };
    }

    static string Format(string key, int days, Dictionary<string, int> bonus)
    {
      // Only the first amount is used, so a consecutive bonus of 30 on day 3 formats with 3 and
      // 30; an empty bonus gives an empty text.
      return bonus.Count > 0 ? string.Format(Localization.Get(key), days, bonus.Values.First()) : string.Empty;
    }
  }

  class RabbitAssetPathsSettings : AssetPathsSettings
  {
    public override string root
    {
      get
      {
        return "Rabbit App";
      }
    }
  }
}
