/*
 * Holds the floor number the character is standing on; Tower compares it with the tapped floor
 * before it starts a jump.
 */
using UnityEngine;

public class CharacterFloorLocation : MonoBehaviour {

    public int current;

}
