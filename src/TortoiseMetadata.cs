/*
 * Holds tortoise character metadata: looping animation names, localization keys built from the id,
 * and the evolution check against tortoise requirements.
 */
using UnityEngine;

public class TortoiseMetadata : CharacterMetadata
{
	public bool requiredBallHidden;
	public bool requiredTowerHidden;
	public bool requiredLitterboxHidden;

	public string evolutionBall = string.Empty;
	public string evolutionTower = string.Empty;
	public string evolutionLitterbox = string.Empty;

	public override bool IsLoopAnimation(string type)
	{
		// Unlike the rabbit list, Sleep is not treated as looping here.
		return type == "Idle" || type == "Walk" || type == "Touched" || type == "Play";
	}

	public override bool CanEvolve(EvolutionRequirements requirements)
	{
		// Any other requirements type returns false.
		var reqs = requirements as TortoiseEvolutionRequirements;
		if (reqs == null) return false;

		// Empty evolution items match anything, set ones must equal the given ids, and the level
		// must be at least evolutionLevel. For example, evolutionBall "A" against ball "B" fails.
		return evolutionLevel <= reqs.level
			&& (string.IsNullOrEmpty(evolutionBall) || evolutionBall == reqs.ball)
			&& (string.IsNullOrEmpty(evolutionTower) || evolutionTower == reqs.tower)
			&& (string.IsNullOrEmpty(evolutionLitterbox) || evolutionLitterbox == reqs.litterbox);
	}

	public override string fullDisplayNameLocalizationKey
	{
		get { return string.Format("Tortoise_{0}_FULL_NAME", id); }
	}

	public override string shortDisplayNameLocalizationKey
	{
		get { return string.Format("Tortoise_{0}_SHORT_NAME", id); }
	}

	public override string descriptionLocalizationKey
	{
		get { return string.Format("Tortoise_{0}_DESCRIPTION", id); }
	}
}
