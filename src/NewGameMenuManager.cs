/*
 * Runs the difficulty screen and the tutorial shown before a game. Picking a difficulty resets the
 * game events and stores a leaderboard id under GameMode. If the Tutorial preference is off, the
 * game scene loads at once. If it is on, the menu art is hidden, the first tutorial image is
 * shown, and the scene starts loading in the background with activation held back. The field ao
 * decides which input handler Update calls. Taps step through three tutorial images, and a tap
 * outside the checkbox on the last one lets the loaded scene activate.
 */
using UnityEngine;

public class NewGameMenuManager : MonoBehaviour 
{
	public Transform easyButton;
	public Transform normalButton;
	public Transform hardButton;
	public Transform backButton;
	public Transform background;
	public Transform tutorial1;
	public Transform tutorial2;
	public Transform tutorial3;
	public Transform checkbox;
	public Transform checkmark;
	private GameMode chosen;
	private int tutorialStage;
	
	/// <summary>
	/// Null while the menu is showing. Once a tutorial load begins it is non-null, and Update sends
	/// every input to the tutorial handler from then on.
	/// </summary>
	private AsyncOperation ao;
	
	// Use this for initialization
	void Start () 
	{
		// Clears any load operation, so each visit to this screen starts in menu mode.
		ao = null;
		tutorial1.renderer.enabled = false;
		tutorial2.renderer.enabled = false;
		tutorial3.renderer.enabled = false;
		checkbox.renderer.enabled = false;
		checkmark.renderer.enabled = false;
	}
	
	void Update()
	{
		//Check if we are at tut state, if not, handle menu inpu
		if (ao == null)
		{
			HandleMenuInput();
		}
		else
		{
			HandleTutorialInput();
		}
	}
	
	private void HandleMenuInput()
	{
		//Check for touches
		if (Input.touchCount == 1 && Input.touches[0].phase == TouchPhase.Ended)
		{
			Vector3 touchLoc = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 touchLoc2d = new Vector2(touchLoc.x, touchLoc.y);
			//If easy game button is pressed
			if (easyButton.collider2D == Physics2D.OverlapPoint(touchLoc2d))
			{
				GameEventManager.Reset();
				PlayerPrefs.SetString("GameMode", "LEADERBOARD_ID_EASY");
				// A Tutorial value of 1 means show the tutorial. The options screen and the
				// checkbox on the last tutorial page both change this value.
				if (PlayerPrefs.GetInt("Tutorial") == 1)
				{
					// Restarts the tutorial at its first image, whichever difficulty was picked.
					tutorialStage = 0;
					
					background.renderer.enabled = false;
					tutorial1.renderer.enabled = true;
					
					easyButton.renderer.enabled = false;
					normalButton.renderer.enabled = false;
					hardButton.renderer.enabled = false;
					backButton.renderer.enabled = false;
					
					ao = Application.LoadLevelAsync("EasyGame");
					// Holds the loaded scene back so it cannot replace this one until the final
					// tutorial tap sets this back to true.
					ao.allowSceneActivation = false;
				}
				else Application.LoadLevel ("EasyGame");
			}
			//Normal game button
			else if (normalButton.collider2D == Physics2D.OverlapPoint(touchLoc2d))
			{
				// Does the same as the easy branch, but with the normal leaderboard id and the
				// MedGame scene.
				GameEventManager.Reset();
				PlayerPrefs.SetString("GameMode", "LEADERBOARD_ID_NORMAL");
				if (PlayerPrefs.GetInt("Tutorial") == 1)
				{
					tutorialStage = 0;
					
					background.renderer.enabled = false;
					tutorial1.renderer.enabled = true;
					
					easyButton.renderer.enabled = false;
					normalButton.renderer.enabled = false;
					hardButton.renderer.enabled = false;
					backButton.renderer.enabled = false;
					
					ao = Application.LoadLevelAsync("MedGame");
					ao.allowSceneActivation = false;
				}
				else Application.LoadLevel("MedGame");
			}
			//Hard game button
			else if (hardButton.collider2D == Physics2D.OverlapPoint(touchLoc2d))
			{
				// Does the same as the easy branch, but with the hard leaderboard id and the
				// HardGame scene.
				GameEventManager.Reset();
				PlayerPrefs.SetString("GameMode", "LEADERBOARD_ID_HARD");
				if (PlayerPrefs.GetInt("Tutorial") == 1)
				{
					tutorialStage = 0;
					
					background.renderer.enabled = false;
					tutorial1.renderer.enabled = true;
					
					easyButton.renderer.enabled = false;
					normalButton.renderer.enabled = false;
					hardButton.renderer.enabled = false;
					backButton.renderer.enabled = false;
					
					ao = Application.LoadLevelAsync("HardGame");
					ao.allowSceneActivation = false;
				}
				else Application.LoadLevel("HardGame");
			}
			//Back button
			else if ( backButton.collider2D == Physics2D.OverlapPoint(touchLoc2d))
			{
				Application.LoadLevel("MainMenu");
			}
		}
	}
	
	/// <summary>
	/// Stages 0 and 1 advance on a tap anywhere on screen. Only stage 2 checks where the tap
	/// landed.
	/// </summary>
	private void HandleTutorialInput()
	{
		//Check for diffs screen for a tap
		if (Input.touchCount == 1 && Input.touches[0].phase == TouchPhase.Ended)
		{
			//Tut1
			if (tutorialStage == 0)
			{
				tutorialStage = 1;
				tutorial1.renderer.enabled = false;
				tutorial2.renderer.enabled = true;
			}
			//Tut2
			else if (tutorialStage == 1)
			{
				tutorialStage = 2;
				tutorial2.renderer.enabled = false;
				tutorial3.renderer.enabled = true;
				// The checkmark starts out ticked because the tutorial is only reached while the
				// Tutorial preference is 1.
				checkbox.renderer.enabled = true;
				checkmark.renderer.enabled = true;
			}
			//Tut 3
			else if (tutorialStage == 2)
			{
				Vector3 touchLoc = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				Vector2 touchLoc2d = new Vector2(touchLoc.x, touchLoc.y);
				//Check if we pressed the checkbox
				if (checkbox.collider2D == Physics2D.OverlapPoint(touchLoc2d))
				{
					//Toggle checkmark
					if (checkmark.renderer.enabled)
					{
						// Unticking saves Tutorial as 0, so later difficulty picks load the game
						// straight away. The change is saved right away, whether or not the game
						// scene then loads.
						checkmark.renderer.enabled = false;
						PlayerPrefs.SetInt("Tutorial", 0);
					}
					else
					{
						checkmark.renderer.enabled = true;
						PlayerPrefs.SetInt("Tutorial", 1);
					}
				}
				//Else load game
				else
				{
					// The scene load began earlier, so the game appears as soon as that background
					// load has finished.
					ao.allowSceneActivation = true;
				}
			}
		}
	}
}
