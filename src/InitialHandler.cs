using UnityEngine;
using System.Text;

/// <summary>
/// Converts three-letter initials to and from indices into a sheet that is 10 cells wide.
/// </summary>
public class InitialHandler : MonoBehaviour 
{
	public static int[] GetIndex(string initials)
	{
		int[] indices = new int[3];
			
		// Initials must have at least three ASCII characters, or indexing the byte array throws.
		byte[] characters = Encoding.ASCII.GetBytes(initials);
		
		//Convert characters to index
		for (int i = 0; i < 3; ++i)
		{
			if (characters[i] >= 48 && characters[i] < 58) //Number check
			{
				// Digits '0' to '9' become indices 30 to 39, and space becomes 27.
				indices[i] = characters[i] - 18;
			}
			else if (characters[i] == 32) //Space check
			{
				indices[i] = 27;
			}
			else //Must be a letter
			{
				// Anything else is treated as an upper-case letter, so 'A' is 0 and 'Z' is 25.
				indices[i] = characters[i] - 65;
			}
		}
		
		return indices;
	}
	
	public static string GetString(int []indices)
	{
		byte[] characters = new byte[3];
			
		//Convert indices to characters
		for (int i = 0; i < 3; ++i)
		{
			//Letter/character
			if (indices[i] < 26)
			{
				characters[i] = (byte)(indices[i] + 65);
			}
			//Number/space
			else if (indices[i] >= 30)
			{
				characters[i] = (byte)(indices[i] + 18);
			}
			else
			{
				characters[i] = (byte)' ';
			}
		}
			
		return Encoding.ASCII.GetString(characters);
	}
	
	public static Vector2[] SetInitialTexture(int index)
	{
		Vector2[] values = new Vector2[4];
		// Ten columns and four rows: index 27 gives column 7, row 2.
		int y = index/10;
		int x = index%10;
		
		//Top left to bottom left
		values[0].x = x * 0.1f; //Corner offset
		values[0].y = -(y + 1) * 0.25f + 1f; //Tile placement
		
		//Top right to bottom right
		values[1].x = (x + 1) * 0.1f;
		values[1].y = -(y + 1) * 0.25f + 1f;
		
		//Bottom left to top left
		values[2].x = x * 0.1f;
		values[2].y = -(y) * 0.25f + 1f;
		
		//Bottom right to top right
		values[3].x = (x + 1) * 0.1f;
		values[3].y = -(y) * 0.25f + 1f;

		return values;
	}
}
