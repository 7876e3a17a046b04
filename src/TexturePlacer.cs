using UnityEngine;

/// <summary>
/// Points a quad's UVs at one cell of a sprite sheet; tiling is the cell size in UV units and
/// offset the cell's column and row.
/// </summary>
public class TexturePlacer : MonoBehaviour 
{	
	public Vector2 tiling;
	public Vector2 offset;
	
	// Use this for initialization
	void Start () 
	{		
		Vector2[] setUV = new Vector2[4];
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		
		//Top left to bottom left
		setUV[0].x = offset.x * tiling.x; //Corner offset
		// Rows count down from the top of the texture, so row 0 covers v from 1 - tiling.y up to
		// 1.
		setUV[0].y = -(offset.y + 1) * tiling.y + 1f; //Tile placement
		
		//Top right to bottom right
		setUV[1].x = (offset.x + 1) * tiling.x;
		setUV[1].y = -(offset.y + 1) * tiling.y + 1f;
		
		//Bottom left to top left
		setUV[2].x = offset.x * tiling.x;
		setUV[2].y = -(offset.y) * tiling.y + 1f;
		
		//Bottom right to top right
		setUV[3].x = (offset.x + 1) * tiling.x;
		setUV[3].y = -(offset.y) * tiling.y + 1f;
		
		// Vertex order here must match the quad mesh's vertex order or the cell appears flipped.
		mesh.uv = setUV; //Sets new UV's on the mesh
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
