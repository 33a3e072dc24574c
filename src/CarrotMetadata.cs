/*
 * A ScriptableObject asset holding the name of a carrot's sprite.
 */
using UnityEngine;

public class CarrotMetadata : ScriptableObject
{
    public string spriteName;
}
