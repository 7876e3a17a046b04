/// <summary>
/// Game-wide events: a countdown before each run, its start, and game over.
/// </summary>
public static class GameEventManager
{
	public delegate void GameEvent();
	
	public static event GameEvent GameStart, GameOver, GameCountDown;
	
	public static void TriggerGameStart()
	{
		if (GameStart != null)
		{
			GameStart();
		}
	}
	
	public static void TriggerGameOver()
	{
		if (GameOver != null)
		{
			GameOver();
		}
	}
	
	public static void TriggerCountDown()
	{
		if (GameCountDown != null)
		{
			GameCountDown();
		}
	}
	
	/// <summary>
	/// Drops every handler, so a new game scene does not call objects of an old one.
	/// </summary>
	public static void Reset()
	{
		GameStart = null;
		GameOver = null;
		GameCountDown = null;
	}
}
