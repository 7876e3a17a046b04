/*
 * A pooled platform that Spawn places at a given point plus a fixed offset, then fills at random
 * with obstacles and maybe one booster. Obstacles are picked by index with repeats allowed, and a
 * repeat pick does nothing because the obstacle is already showing. Despawn hides the platform and
 * every obstacle and booster it owns. Start must run before Spawn, or Spawn returns a zero vector.
 */
using UnityEngine;

public class Platform : MonoBehaviour
{
	public Obstacle[] obstacles;
	public int minObstacles;
	public int maxObstacles;
	public Booster[] boosters;
	public int boosterSpawnRate;
	public Vector3 platformOffset;
	Vector3 positionAdjust;
	
	// Use this for initialization
	void Start ()
	{
		// Stores the platform's x and y scale, which Spawn returns to its caller.
		positionAdjust = new Vector3(transform.localScale.x, transform.localScale.y, 0f);
	}
	
	public Vector3 Spawn(Vector3 newPosition)
	{
		transform.position = new Vector3(newPosition.x + platformOffset.x, newPosition.y+platformOffset.y, newPosition.z+platformOffset.z);
		renderer.enabled = true;
		collider2D.enabled = true;
		
		// The integer Random.Range excludes its upper bound, so maxObstacles itself is never
		// chosen. For example, min 1 and max 4 gives 1 to 3 picks.
		int numObstacles = Random.Range(minObstacles, maxObstacles);
		int obstacleIndex;
		
		//Spawn random obstacles
		for (int i = 0; i < numObstacles; ++i)
		{
			obstacleIndex = Random.Range(0, obstacles.Length);
			obstacles[obstacleIndex].Spawn();
		}
		
		//Check if a booster is placed
		if (Random.Range(0, 100) < boosterSpawnRate)
		{
			obstacleIndex = Random.Range(0, boosters.Length);
			boosters[obstacleIndex].Spawn();
		}
		
		return positionAdjust;
	}
	
	public float GetPos()
	{
		return transform.position.x;
	}
	
	public void Despawn()
	{
		renderer.enabled = false;
		collider2D.enabled = false;
		for (int i = 0; i < obstacles.Length; ++i)
		{
			obstacles[i].Despawn();
		}
		
		for (int i = 0; i < boosters.Length; ++i)
		{
			boosters[i].Despawn();
		}
	}
}
