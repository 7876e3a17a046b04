/*
 * Runs the scores screen on released single touches. One button opens the platform's leaderboard
 * view and another opens its achievements view, both through the Social API. The back button loads
 * the main menu.
 */
using UnityEngine;

public class ScoreMenu : MonoBehaviour 
{
	public Transform localButton;
	public Transform onlineButton;
	public Transform backButton;
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
		//Check for touch event
		if (Input.touchCount == 1 && Input.touches[0].phase == TouchPhase.Ended)
		{
			Vector3 touchLoc = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 touchLoc2d = new Vector2(touchLoc.x, touchLoc.y);
			// The local button opens the leaderboard view, and the online button opens
			// achievements.
			if (localButton.collider2D == Physics2D.OverlapPoint(touchLoc2d))
			{
				Social.ShowLeaderboardUI();
			}
			else if (onlineButton.collider2D == Physics2D.OverlapPoint(touchLoc2d))
			{
				Social.ShowAchievementsUI();
			}
			else if (backButton.collider2D == Physics2D.OverlapPoint(touchLoc2d))
			{
				Application.LoadLevel("MainMenu");
			}
		}
	}
}
