/*
 * Evolution requirements that add the ball, tower and litterbox ids to the player level. The
 * values are fixed at construction and checked by cat metadata.
 */
using UnityEngine;

public class CatEvolutionRequirements : EvolutionRequirements
{
    private string _ball;
    private string _tower;
    private string _litterbox;

    public CatEvolutionRequirements(int level, string ball, string tower, string litterbox) : base(level)
    {
        this._ball = ball;
        this._tower = tower;
        this._litterbox = litterbox;
    }

    public string ball { get { return this._ball; } }
    public string tower { get { return this._tower; } }
    public string litterbox { get { return this._litterbox; } }
}
