/*
 * Shows and changes the tutorial, music and sound-effect settings kept in PlayerPrefs. Start sets
 * each checkmark from its saved value; a missing key reads as 0 and shows unticked. Each released
 * tap on a button flips that checkmark and saves 1 or 0 to match. Toggling music also starts or
 * stops the music player straight away. The back button returns to the main menu.
 */
using UnityEngine;

public class OptionsMenuManager : MonoBehaviour 
{
	public Transform backButton;
	public Transform tutorialButton;
	public Transform musicButton;
	public Transform sfxButton;
	public Transform tutorialCheck;
	public Transform musicCheck;
	public Transform sfxCheck;
	
	// Use this for initialization
	void Start () 
	{
		int value = PlayerPrefs.GetInt("Tutorial");
		// Only an exact 1 shows the check. Any other stored number counts as off.
		if (value == 1)
		{
			tutorialCheck.renderer.enabled = true;
		}
		else tutorialCheck.renderer.enabled = false;
		
		value = PlayerPrefs.GetInt("Music");
		if (value == 1)
		{
			musicCheck.renderer.enabled = true;
		}
		else 
		{
			musicCheck.renderer.enabled = false;
		}
		
		value = PlayerPrefs.GetInt("SFX");
		if (value == 1)
		{
			sfxCheck.renderer.enabled = true;
		}
		else sfxCheck.renderer.enabled = false;
	}

	// Update is called once per frame
	void Update () 
	{
		if (Input.touchCount == 1)
		{
			Vector3 touchLoc = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 touchLoc2d = new Vector2(touchLoc.x, touchLoc.y);
			//Touch ends
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				if (backButton.collider2D == Physics2D.OverlapPoint(touchLoc2d))
				{
					Application.LoadLevel("MainMenu");
				}
				//Toggle tutorial
				else if (tutorialButton.collider2D == Physics2D.OverlapPoint(touchLoc2d))
				{
					// The visible checkmark, not the stored preference, decides the new value, so
					// the two stay in step only because Start synced them.
					if (tutorialCheck.renderer.enabled)
					{
						tutorialCheck.renderer.enabled = false;
						PlayerPrefs.SetInt("Tutorial", 0);
					}
					else
					{
						tutorialCheck.renderer.enabled = true;
						PlayerPrefs.SetInt("Tutorial", 1);
					}
				}
				//Toggle music
				else if (musicButton.collider2D == Physics2D.OverlapPoint(touchLoc2d))
				{
					// Music takes effect immediately, while the tutorial and sound-effect flags
					// are only saved here.
					if (musicCheck.renderer.enabled)
					{
						musicCheck.renderer.enabled = false;
						PlayerPrefs.SetInt("Music", 0);
						MusicManager.Instance.Play(false);
					}
					else
					{
						musicCheck.renderer.enabled = true;
						PlayerPrefs.SetInt("Music", 1);
						MusicManager.Instance.Play (true);
					}
				}
				//Toggle sfx
				else if (sfxButton.collider2D == Physics2D.OverlapPoint(touchLoc2d))
				{
					if (sfxCheck.renderer.enabled)
					{
						sfxCheck.renderer.enabled = false;
						PlayerPrefs.SetInt("SFX", 0);
					}
					else
					{
						sfxCheck.renderer.enabled = true;
						PlayerPrefs.SetInt("SFX", 1);
					}
				}
			}
		}
	}
}
