/*
 * Asset holding a product's id and its seed, experience and money values.
 */
using UnityEngine;

public class FieldProductMetadata : ScriptableObject
{
    public string id;
    public int seedValue;
    public int expValue;
    public int moneyValue;
}
