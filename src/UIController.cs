/*
 * Draws the in-game boost icons and the five-digit distance counter. Each digit is a mesh whose
 * UVs point at one cell of a 4x4 texture atlas. The static instance keeps the first controller
 * created. SetDistance splits the value into digits and updates each digit's mesh. The Set*Pos
 * methods move the whole counter between its main, end and high-score places. Turning BoostEnabled
 * off hides the icons but keeps the stored count so they can be shown again.
 */
using UnityEngine;

public class UIController : MonoBehaviour 
{	
	/// <summary>
	/// The loops below use fixed counts of 10 and 5, so these arrays need at least that many
	/// entries.
	/// </summary>
	public Transform[] Icons = new Transform[10];
	public Transform[] Score = new Transform[5];
	public Vector2 mainScorePosition;
	public Vector2 endScorePosition;
	public Vector2 highScorePosition;
	private int boostCount;

	private bool boostEnabled;
	private int distance;

	public static UIController instance;
	
	void Start () 
	{
		// Only the first controller to start becomes the shared instance, and later ones leave it
		// as it is.
		if (instance == null) 
			instance = this;
		Disable();
		SetDistance(0);
	}
	
	public void Disable()
	{
		for(int i = 0; i < 10; ++i)
		{
			Icons[i].renderer.enabled = false;
		}
		
		for(int i = 0; i < 5; ++i)
		{
			Score[i].renderer.enabled = false;
		}
	}
	
	public void SetToMainPos()
	{
		// Checks only the first digit and assumes all five are shown or hidden together.
		if(!Score[0].renderer.enabled)
		{
			for(int i = 0; i < 5; ++i)
			{
				Score[i].renderer.enabled = true;
			}
		}
		
		for(int i = 0; i < 5; ++i)
		{
			// Score[0] holds the ones digit at the anchor point, and each higher digit sits one
			// unit further left. Score[4] ends up 4 units left of the anchor.
			Score[i].localPosition = new Vector3(mainScorePosition.x - i, mainScorePosition.y, 0);
		}
	}
	
	public void SetToEndPos()
	{
		for(int i = 0; i < 5; ++i)
		{
			Score[i].localPosition = new Vector3(endScorePosition.x - i, endScorePosition.y, 0);
		}
	}
	
	public void SetToHighScorePos()
	{
		for(int i = 0; i < 5; ++i)
		{
			Score[i].localPosition = new Vector3(highScorePosition.x - i, highScorePosition.y, 0);
		}
	}

	public void SetBoostCount(int value)
	{
		boostCount = value;
		
		//Show the right number of boosts
		for(int i = 0; i < boostCount; ++i)
		{
			Icons[i].renderer.enabled = true;
		}
		
		for(int i = boostCount; i < 10; ++i)
		{
			Icons[i].renderer.enabled = false;
		}
	}
	
	public void EnableScore()
	{
		for(int i = 0; i < 5; ++i)
		{
			Score[i].renderer.enabled = true;
		}
	}
	
	public void SetDistance(int value)
	{
		distance = value;
		SetScoreDisplay();
	}
	
	public bool BoostEnabled
	{
		get
		{
			return boostEnabled;
		}
		set
		{
			boostEnabled = value;
			
			if (boostEnabled == false)
			{
				// SetBoostCount(0) hides every icon but also overwrites boostCount. Restoring it
				// afterwards lets a later enable show the earlier number again.
				int count = boostCount;
				SetBoostCount(0);
				boostCount = count;
			}
			else SetBoostCount(boostCount);
		}
	}
	
	/// <summary>
	/// Row-major position in a 4x4 grid with rows counted from the top. For digit 6, y is 1 and x
	/// is 2, which gives u from 0.5 to 0.75 and v from 0.5 to 0.75.
	/// </summary>
	private Vector2[] GetScoreDigit(int number)
	{
		Vector2[] values = new Vector2[4];
		int y = number/4;
		int x = number%4;
		
		//Top left to bottom left
		values[0].x = x * 0.25f; //Corner offset
		values[0].y = -(y + 1) * 0.25f + 1f; //Tile placement
		
		//Top right to bottom right
		values[1].x = (x + 1) * 0.25f;
		values[1].y = -(y + 1) * 0.25f + 1f;
		
		//Bottom left to top left
		values[2].x = x * 0.25f;
		values[2].y = -(y) * 0.25f + 1f;
		
		//Bottom right to top right
		values[3].x = (x + 1) * 0.25f;
		values[3].y = -(y) * 0.25f + 1f;
		
		return values;
	}
	
	/// <summary>
	/// Peels off digits from the ten-thousands down, subtracting each one before the next division.
	/// For 12345, Score[4] through Score[0] show 1, 2, 3, 4 and 5. The display covers 0 to 99999.
	/// </summary>
	private void SetScoreDisplay()
	{
		int num = distance;
		int value = num / 10000;
		Mesh mesh = Score[4].GetComponent<MeshFilter>().mesh;
		mesh.uv = GetScoreDigit(value);
		
		num = num - (value * 10000);
		value = num/1000;
		mesh = Score[3].GetComponent<MeshFilter>().mesh;
		mesh.uv = GetScoreDigit(value);
		
		num = num - (value * 1000);
		value = num/100;
		mesh = Score[2].GetComponent<MeshFilter>().mesh;
		mesh.uv = GetScoreDigit(value);
		
		num = num - (value * 100);
		value = num/10;
		mesh = Score[1].GetComponent<MeshFilter>().mesh;
		mesh.uv = GetScoreDigit(value);
		
		num = num - (value * 10);
		value = num;
		mesh = Score[0].GetComponent<MeshFilter>().mesh;
		mesh.uv = GetScoreDigit(value);
	}
}
