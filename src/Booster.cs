using UnityEngine;

/// <summary>
/// Pooled pickup that stays hidden until its platform spawns it, and gives the runner one boost.
/// </summary>
public class Booster : MonoBehaviour
{
	public Runner runner;
	
	void Start()
	{
		GameEventManager.GameOver += 
			new GameEventManager.GameEvent(GameOver);
		
		renderer.enabled = false;
		collider2D.enabled = false;
	}
	
	void OnTriggerEnter2D()
	{
		// At 10 boosts the runner refuses it, and the booster stays where it is.
		if (runner.AddBoost())
		{
			Despawn();
		}
	}
	
	public bool Spawn()
	{
		// Already visible counts as in use, so a second spawn is refused and returns false.
		if (renderer.enabled)
		{
			return false;
		}
		
		collider2D.enabled = true;
		renderer.enabled = true;
		return true;
	}
	
	public void Despawn()
	{
		collider2D.enabled = false;
		renderer.enabled = false;
	}
	
	private void GameOver()
	{
		Despawn();
	}
}
