/*
 * Player level passed to metadata evolution checks; subclasses add item conditions.
 */
using UnityEngine;

public class EvolutionRequirements
{
    private int _level;

    public EvolutionRequirements(int level)
    {
        this._level = level;
    }

    public int level { get { return this._level; } }
}
