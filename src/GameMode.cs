/// <summary>
/// The three difficulties of the new-game menu.
/// </summary>
public enum GameMode
{
	Easy,
	Normal,
	Hard
}
