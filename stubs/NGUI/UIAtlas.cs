// Stand-in for NGUI's UIAtlas: a material and a list of named sprites (blank ones where the art is missing).
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public Material spriteMaterial;
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	public Texture texture { get { return spriteMaterial != null ? spriteMaterial.mainTexture : null; } }

	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		// An atlas without sprites is missing art: each sprite in it is a blank placeholder.
		if (spriteList.Count == 0) return new UISpriteData { name = name };
		foreach (UISpriteData s in spriteList) if (s.name == name) return s;
		return null;
	}
}
