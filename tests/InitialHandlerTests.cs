/*
 * Checks the round trip between initials and sheet indices, and the UV cell that an index picks on
 * a ten-by-four sheet.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class InitialHandlerTests
{
	[Fact]
	public void InitialsTurnIntoSheetIndicesAndBack()
	{
		int[] indices = InitialHandler.GetIndex("A 7");
		Assert.Equal(new[] { 0, 27, 37 }, indices);
		Assert.Equal("A 7", InitialHandler.GetString(indices));
		// Indices 26 to 29 that are not the space still read back as a space.
		Assert.Equal("Z  ", InitialHandler.GetString(new[] { 25, 26, 29 }));
	}

	[Fact]
	public void AnIndexPointsAtItsCellOfTheTenByFourSheet()
	{
		// Index 27 falls in column 7, so the corners uv[0] and uv[3] span x 0.7 to 0.8 and y 0.25
		// to 0.5.
		Vector2[] uv = InitialHandler.SetInitialTexture(27);
		Assert.Equal(0.7f, uv[0].x, 4);
		Assert.Equal(0.25f, uv[0].y, 4);
		Assert.Equal(0.8f, uv[3].x, 4);
		Assert.Equal(0.5f, uv[3].y, 4);
	}
}
