/// <summary>
/// The runner's state: Rocket once it passes its transition speed, until the next countdown.
/// </summary>
public enum GrannyState
{
	Normal,
	Rocket
}
