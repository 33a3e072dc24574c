/*
 * Cat metadata that loops four animation types and allows evolution once the level is reached and
 * each configured item id matches.
 */
using UnityEngine;

public class CatMetadata : CharacterMetadata
{
    public bool requiredBallHidden;
    public bool requiredTowerHidden;
    public bool requiredLitterboxHidden;
    public string evolutionBall = string.Empty;
    public string evolutionTower = string.Empty;
    public string evolutionLitterbox = string.Empty;

    public override bool IsLoopAnimation(string type)
    {
        return type == "Idle" || type == "Walk" || type == "Touched" || type == "Play";
    }

    public override bool CanEvolve(EvolutionRequirements requirements)
    {
        // Any other requirements type, and null, always fails the check.
        var catRequirements = requirements as CatEvolutionRequirements;
        if (catRequirements == null)
        {
            return false;
        }

        // An empty item id is a wildcard; otherwise the ids must match exactly. For example, with
        // evolutionBall empty and evolutionTower "t2", only tower "t2" and a high enough level are
        // needed.
        return this.evolutionLevel <= catRequirements.level &&
            (string.IsNullOrEmpty(evolutionBall) || evolutionBall == catRequirements.ball) &&
                (string.IsNullOrEmpty(evolutionTower) || evolutionTower == catRequirements.tower) &&
                (string.IsNullOrEmpty(evolutionLitterbox) || evolutionLitterbox == catRequirements.litterbox);
    }
}
