/*
 * Holds an array of textures set in the inspector and has no behavior of its own.
 */
using UnityEngine;

public class TextureManager : MonoBehaviour 
{
	public Texture2D[] sheets;
}
