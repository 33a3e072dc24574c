/*
 * Item metadata that grants experience per wool: ten times expRate rounded to the nearest integer,
 * so a rate of 1.5 gives 15.
 */
using UnityEngine;

public class BallMetadata : CageItemMetadata
{
    public float expRate = 1f;

    public int expPerWool
    {
        get
        {
            return Mathf.RoundToInt(10f * expRate);
        }
    }
}
