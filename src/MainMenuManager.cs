/*
 * Runs the main menu. On start it activates the Play Games platform, prepares ads, writes default
 * preferences on the very first launch, starts music once per process, and tries to sign in
 * silently. Each frame it turns a released single touch into a world point and checks it against
 * each button's 2D collider in a fixed order. Four of the buttons load scenes. The sign-in button
 * retries authentication and is only visible while signing in has failed.
 */
using UnityEngine;

public class MainMenuManager : MonoBehaviour
{
	public Transform newGame;
	public Transform score;
	public Transform options;
	public Transform credits;
	public Transform signInButton;
	/// <summary>
	/// Static, so it keeps its value across scene reloads. After the first Start it stays 1, and
	/// coming back to this menu does not restart the music.
	/// </summary>
	private static int startup;
	private static int firstRun = 0;

	// Use this for initialization
	void Start()
	{
		GooglePlayGames.PlayGamesPlatform.Activate();
		AdBuddizBinding.SetLogLevel(AdBuddizBinding.ABLogLevel.Info);
		AdBuddizBinding.SetAndroidPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY");
		AdBuddizBinding.CacheAds();
		// GetInt returns 0 when the key has never been saved, so a value of 0 marks a fresh
		// install.
		firstRun = PlayerPrefs.GetInt("savedFirstRun");
		if (firstRun == 0)
		{
			firstRun = 1;
			PlayerPrefs.SetInt("savedFirstRun", 1);
			PlayerPrefs.SetInt("Tutorial", 1);
			PlayerPrefs.SetInt("Music", 1);
			PlayerPrefs.SetInt("SFX", 1);
			PlayerPrefs.SetInt("PlayedDubai", 0);
			PlayerPrefs.SetInt("PlayedLondon", 0);
			PlayerPrefs.SetInt("PlayedMoscow", 0);
			PlayerPrefs.SetInt("PlayedNewYork", 0);
			PlayerPrefs.SetInt("PlayedParis", 0);
			PlayerPrefs.SetInt("PlayedRio", 0);
		}

		if (PlayerPrefs.GetInt("Music") == 1 && startup == 0)
		{
			MusicManager.Instance.Play(true);
		}
		// Clears any leaderboard id that the difficulty screen stored earlier.
		PlayerPrefs.SetString("GameMode", "None");
		startup = 1;
		// The button stays hidden and untappable until the authentication callback below reports a
		// failure.
		signInButton.renderer.enabled = false;
		signInButton.collider2D.enabled = false;
		Social.localUser.Authenticate((bool success) =>
		                              {
			if (success)
			{
				signInButton.renderer.enabled = false;
				signInButton.collider2D.enabled = false;
			}
			else
			{
				signInButton.renderer.enabled = true;
				signInButton.collider2D.enabled = true;
			}
		});
	}
	
	void OnDestroy()
	{
	}
	
	/// <summary>
	/// Acts only on TouchPhase.Ended, so a press that stays down triggers nothing; the press has to
	/// be lifted.
	/// </summary>
	void Update()
	{
		//Check for touches
		if (Input.touchCount == 1 && Input.touches[0].phase == TouchPhase.Ended)
		{
			Vector3 touchLoc = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 touchLoc2d = new Vector2(touchLoc.x, touchLoc.y);
			//If New Game button is pressed
			if (newGame.collider2D == Physics2D.OverlapPoint(touchLoc2d))
			{
				Application.LoadLevel("NewGame");
			}
			else if (score.collider2D == Physics2D.OverlapPoint(touchLoc2d))
			{
				Application.LoadLevel("ScoreMenu");
			}
			else if (options.collider2D == Physics2D.OverlapPoint(touchLoc2d))
			{
				Application.LoadLevel("Options");
			}
			else if (credits.collider2D == Physics2D.OverlapPoint(touchLoc2d))
			{
				
				Application.LoadLevel("Credits");
			}
			else if (signInButton.collider2D == Physics2D.OverlapPoint(touchLoc2d))
			{
				// Repeats the sign-in attempt. The callback shows or hides the button the same way
				// the one in Start does.
				Social.localUser.Authenticate((bool success) =>
				                              {
					if (success)
					{
						signInButton.renderer.enabled = false;
						signInButton.collider2D.enabled = false;
					}
					else
					{
						signInButton.renderer.enabled = true;
						signInButton.collider2D.enabled = true;
					}
				});
			}
		}
	}
}
