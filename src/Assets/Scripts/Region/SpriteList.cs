/*
 * Holds inspector-assigned sprite arrays and textures for maps and adorns, with no behaviour of
 * its own.
 */
using UnityEngine;

public class SpriteList : MonoBehaviour {

	public Sprite[] maps;
	public Sprite[] adorns;
    public Texture2D map;
    public Texture2D adorn;
}
