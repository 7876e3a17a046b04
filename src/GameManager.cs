using UnityEngine;

/// <summary>
/// Runs the game scene: lays out the platforms and starts the run after each countdown, moves the
/// platforms the runner has left behind to the front, and reports the score at game over.
/// </summary>
public class GameManager : MonoBehaviour
{
	public Platform[] platforms;
	public Vector3 firstPosition;
	public float countdownTime;
	public float recycleDistance;
	private Vector3 nextPosition;
	private int oldest;
	private float countdown;
	private bool gameRunning;
	private bool gameOver;
	
	void Start()
	{
		GameEventManager.GameCountDown +=
			new GameEventManager.GameEvent(GameCountDown);
		GameEventManager.GameOver +=
			new GameEventManager.GameEvent(GameOver);
	}
	
	void Update()
	{
		if (countdown > 0)
		{
			countdown -= Time.deltaTime;
			if (countdown <= 0)
			{
				gameRunning = true;
				GameEventManager.TriggerGameStart();
			}
		}
		else if (gameRunning)
		{
			if (platforms[oldest].GetPos() + recycleDistance < Runner.distanceTraveled)
			{
				SpawnNext();
			}
		}
		// After game over, the next tap starts a new countdown.
		else if (gameOver && Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Ended)
		{
			GameEventManager.TriggerCountDown();
		}
	}
	
	/// <summary>
	/// Moves the oldest platform to the front; the scale it returns places the one after it.
	/// </summary>
	private void SpawnNext()
	{
		Platform platform = platforms[oldest];
		platform.Despawn();
		Vector3 size = platform.Spawn(nextPosition);
		nextPosition.x = platform.GetPos() + size.x;
		oldest = (oldest + 1) % platforms.Length;
	}
	
	private void GameCountDown()
	{
		gameOver = false;
		UIController.instance.SetToMainPos();
		nextPosition = firstPosition;
		for (int i = 0; i < platforms.Length; ++i)
		{
			SpawnNext();
		}
		countdown = countdownTime;
	}
	
	private void GameOver()
	{
		gameRunning = false;
		gameOver = true;
		UIController.instance.SetToEndPos();
		Social.ReportScore((long)Runner.distanceTraveled, PlayerPrefs.GetString("GameMode"), delegate(bool success){});
	}
	
	public static void SetDistance(float distance)
	{
		// The HUD shows whole units.
		UIController.instance.SetDistance((int)distance);
	}
	
	public static void SetBoosts(int boosts)
	{
		UIController.instance.SetBoostCount(boosts);
	}
}
