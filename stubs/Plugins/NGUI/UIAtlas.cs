// Stand-in for NGUI's UIAtlas: a material and the names of the sprites it holds (loaded from a prefab asset).
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	[SerializeField] Material material;
	public List<string> spriteNames = new List<string>();

	public Material spriteMaterial { get { return material; } set { material = value; } }

	public Texture texture { get { return material != null ? material.mainTexture : null; } }
}
