/*
 * An obstacle on a platform that stays hidden and untouchable until Spawn is called. Its first
 * trigger contact charges the runner a penalty, starts the Hit animation and switches off the
 * collider, so each spawn can cost at most one penalty. The renderer's enabled flag marks whether
 * the obstacle is in use. Despawn and the GameOver event both hide it again.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{
	public Runner runner;
	private Animator anim;
	
	void Start()
	{
		// Subscribes to the shared game-over event so the obstacle hides itself when a run ends.
		GameEventManager.GameOver += 
			new GameEventManager.GameEvent(GameOver);
		
		anim = GetComponent<Animator>();
		renderer.enabled = false;
		collider2D.enabled = false;
	}

	void OnTriggerEnter2D()
	{
		runner.AddPenalty();
		anim.SetBool("Hit", true);
		collider2D.enabled = false;
	}
	
	public bool Spawn()
	{
		// A visible obstacle is already placed, so returning false lets the caller see that
		// nothing new appeared.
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
		// Resets the Hit flag so the next spawn plays its normal animation again.
		anim.SetBool("Hit", false);
	}
	
	private void GameOver()
	{
		collider2D.enabled = false;
		renderer.enabled = false;
	}
}
