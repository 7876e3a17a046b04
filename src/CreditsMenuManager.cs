/*
 * Returns to the main menu when the single touch on screen overlaps the back button's 2D collider.
 */
using UnityEngine;

public class CreditsMenuManager : MonoBehaviour 
{
	public Transform backButton;
	
	void Start () 
	{
	
	}

	void Update () 
	{
		if (Input.touchCount == 1)
		{
			Vector3 touchLoc = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 touchLoc2d = new Vector2(touchLoc.x, touchLoc.y);
			// Fires on any frame the touch is over the button, not only on release, because no
			// touch phase is checked.
			if (backButton.collider2D == Physics2D.OverlapPoint(touchLoc2d))
			{
				Application.LoadLevel("MainMenu");
			}
		}
	}
}
