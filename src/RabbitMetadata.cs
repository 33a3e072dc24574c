/*
 * Holds rabbit-specific character metadata: which animations loop, the localization keys built
 * from the id, and whether given evolution requirements are met.
 */
using UnityEngine;

public class RabbitMetadata : CharacterMetadata
{
	public bool requiredBasketHidden;
	public bool requiredTowerHidden;
	public bool requiredOrnamentHidden;

	public string evolutionBasket = string.Empty;
	public string evolutionTower = string.Empty;
	public string evolutionOrnament = string.Empty;

	public override bool IsLoopAnimation(string type)
	{
		return type == "Idle" || type == "Walk" || type == "Touched" || type == "Play" || type == "Sleep";
	}

	/// <summary>
	/// An evolution item left empty here matches anything. Otherwise each set item must equal the
	/// given id, and the level must reach evolutionLevel; for example, level 5 with evolutionLevel
	/// 3 and no items set can evolve. Any other requirements type returns false.
	/// </summary>
	public override bool CanEvolve(EvolutionRequirements requirements)
	{
		var reqs = requirements as RabbitEvolutionRequirements;
		if (reqs == null) return false;

		return evolutionLevel <= reqs.level
			&& (string.IsNullOrEmpty(evolutionBasket) || evolutionBasket == reqs.basket)
			&& (string.IsNullOrEmpty(evolutionTower) || evolutionTower == reqs.tower)
			&& (string.IsNullOrEmpty(evolutionOrnament) || evolutionOrnament == reqs.ornament);
	}

	public override string fullDisplayNameLocalizationKey
	{
		get { return string.Format("Rabbit_{0}_FULL_NAME", id); }
	}

	public override string shortDisplayNameLocalizationKey
	{
		get { return string.Format("Rabbit_{0}_SHORT_NAME", id); }
	}

	public override string descriptionLocalizationKey
	{
		get { return string.Format("Rabbit_{0}_DESCRIPTION", id); }
	}
}
