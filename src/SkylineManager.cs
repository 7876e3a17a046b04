/*
 * Scrolls two side-by-side skyline layers behind the game and wraps each one to the right once it
 * passes a left edge, so the skyline never runs out. The game events control it. The countdown
 * resets the layers' positions and shows them, start lets them move, and game over freezes them.
 * Callers feed in the player's speed and height, scaled by the two modifiers, to set the
 * horizontal and vertical movement.
 */
using UnityEngine;

public class SkylineManager : MonoBehaviour
{
	public Transform paralax1;
	public Transform paralax2;
	public Texture2D[] paralaxTextures;
	public float speedmodifier;
	private float currentSpeed;
	public float verticalModifier;
	private float currentHeight;
	private float heightDiff;
	private float prevHeight;
	private Vector3 translationVector;
	private bool gameRunning;
	private Texture2D[] image;
	
	void Start()
	{
		GameEventManager.GameStart += 
			new GameEventManager.GameEvent(GameStart);
		GameEventManager.GameCountDown +=
			new GameEventManager.GameEvent(GameCountDown);
		GameEventManager.GameOver +=
			new GameEventManager.GameEvent (GameOver);
		
		paralax1.renderer.enabled = paralax2.renderer.enabled = false;
		translationVector = new Vector3();
	}
	
	void Update()
	{
		// The layers start 1.6 apart. Jumping 3.2 moves a layer to just behind its partner; for
		// example, a layer at -1.3 reappears at 1.9.
		if (paralax1.localPosition.x <= -1.3f)
		{
			paralax1.localPosition = new Vector3(paralax1.localPosition.x + 3.2f, paralax1.localPosition.y, -1f);
		}
		
		if (paralax2.localPosition.x <= -1.3f)
		{
			paralax2.localPosition = new Vector3(paralax2.localPosition.x + 3.2f, paralax2.localPosition.y, -1f);
		}
		
		// The offset is applied per frame, not scaled by frame time, and heightDiff is applied
		// again each frame until PlayerHeight changes it.
		translationVector.x = -currentSpeed;
		translationVector.y = -heightDiff;
		if (gameRunning)
		{
			paralax1.Translate(translationVector);
			paralax2.Translate(translationVector);
		}
	}
	
	public void SetTexture(int index)
	{
		// Both layers share one texture, so the index must be a valid index into paralaxTextures.
		paralax1.renderer.material.mainTexture = paralaxTextures[index];
		paralax2.renderer.material.mainTexture = paralaxTextures[index];
	}
	
	public void PlayerSpeed(float speed)
	{
		currentSpeed = speed * speedmodifier;
	}
	
	public void PlayerHeight(float height)
	{
		// Only the change since the last call moves the skyline vertically; the first call of each
		// run compares against zero.
		prevHeight = currentHeight;
		currentHeight = height * verticalModifier;
		heightDiff = currentHeight - prevHeight;
	}
	
	private void GameStart()
	{
		gameRunning = true;
	}
	
	private void GameCountDown()
	{
		gameRunning = false;
		// Zeroing the height makes the first PlayerHeight call of the next run measure its change
		// from the ground.
		currentHeight = 0;
		
		// These are the same starting x positions the wrap distance in Update assumes.
		paralax1.localPosition = new Vector3(0.3f, -0.4f, -1f);
		paralax2.localPosition = new Vector3(1.9f, -0.4f, -1f);
		paralax1.renderer.enabled = true;
		paralax2.renderer.enabled = true;
	}
	
	private void GameOver()
	{
		gameRunning = false;
	}
}
