/*
 * Drives the player character through a run. Lifecycle events set up each run: the countdown
 * resets the character to its start position with no boosts, and the game start gives three
 * boosts, turns physics on and sets the start speed. After that, the character accelerates along
 * the ground and a single tap jumps or spends a boost. Each frame, the distance travelled is
 * pushed to the skyline and the game manager. Falling below a set height ends the run.
 */
using UnityEngine;
	
public class Runner : MonoBehaviour {
	public static float distanceTraveled;
	
	public float acceleration;
	public float speedCap;
	public float startVelocity;
	public float penaltyVelocity;
	
	public Vector2 boostVelocity;
	public Vector2 jumpVelocity;
	public float gameOverY;
	public AudioClip jumpsound;
	public AudioClip pickupSound;
	public AudioClip airJumpSound;
	public AudioClip crashSound;
	
	public float transitionSpeed;
	public float rocketMultiplier;
	public Smoke smoke;
	
	public SkylineManager skyline;
	
	private bool touchingPlatform;
	/// <summary>
	/// Static, so all Runner instances share one count. It is set to 0 at countdown and 3 at game
	/// start, and AddBoost caps it at 10.
	/// </summary>
	private static int boosts;
	private Vector3 startPosition;
	private GrannyState state;
	private bool gameRunning;
	/// <summary>
	/// Differs from gameRunning: it only becomes true at the first collision after GameStart, so
	/// taps before the character lands are ignored.
	/// </summary>
	private bool gameStarted;
	private bool firstRun = true;
	private Animator anim;
	
	private bool sound;
	
	void Start()
	{
		GameEventManager.GameStart += GameStart;
		GameEventManager.GameOver += GameOver;
		GameEventManager.GameCountDown += GameCountDown;
		
		startPosition = transform.localPosition;
		anim = GetComponent<Animator>();
		anim.enabled = false;
		rigidbody2D.isKinematic = true;
		gameRunning = false;
		gameStarted = false;
		// The sound setting is read once here, so later changes to the SFX preference have no
		// effect on this instance.
		if (PlayerPrefs.GetInt("SFX") == 1)
		{
			sound = true;
		}
		else
		{
			sound = false;
		}
	}
	
	void Update ()
	{
		if (gameRunning)
		{
			HandleInput();
			// The previous distance is read before it is overwritten to get the per-frame delta: x
			// going from 12.0 to 12.3 passes 0.3 to the skyline.
			float distanceDif = distanceTraveled;
			distanceTraveled = transform.localPosition.x;
			distanceDif = distanceTraveled - distanceDif;
			skyline.PlayerSpeed(distanceDif);
			skyline.PlayerHeight(transform.position.y);
			GameManager.SetDistance(distanceTraveled);
			if (transform.localPosition.y<gameOverY)
				GameEventManager.TriggerGameOver();
			if (transform.position.y >= 100)
			{
				Social.ReportProgress("ACHIEVEMENT_100_METERS_ID", 100.0, delegate(bool success){});
			}
		}
		else
		{
			// Triggers the countdown automatically only the first time; later frames while stopped
			// do nothing here.
			if (firstRun)
			{
				firstRun = false;
				GameEventManager.TriggerCountDown();
			}
		}
	}
	
	void HandleInput()
	{
		if (!gameStarted) return;
		if (Input.touchCount == 1 &&
		Input.GetTouch(0).phase == TouchPhase.Began)
		{
			// A tap on the ground is a free jump; a tap in the air spends one boost, if any
			// remain.
			if (touchingPlatform)
			{
				rigidbody2D.AddForce(jumpVelocity);
				anim.SetBool("Jump", true);
				if (sound)
				audio.PlayOneShot(jumpsound);
				touchingPlatform = false;
			}
			else
			{
				if (boosts > 0)
				{
					rigidbody2D.AddForce(boostVelocity);
					anim.SetBool("Jump", true);
					smoke.Puff();
					if (sound)
					audio.PlayOneShot(airJumpSound);
					boosts--;
					GameManager.SetBoosts(boosts);
				}
			}
		}
	}
	
	void FixedUpdate()
	{
		anim.SetFloat("VelocityX", rigidbody2D.velocity.x);
		anim.SetFloat("VelocityY", rigidbody2D.velocity.y);
		
		// The switch to Rocket is one-way here; only GameCountDown sets state back to Normal.
		if (rigidbody2D.velocity.x > transitionSpeed && state == GrannyState.Normal)
		{
			state = GrannyState.Rocket;
		}
		
		if (touchingPlatform)
		{
			// Force is added only while grounded and below speedCap: with acceleration 10 and
			// rocketMultiplier 2, Rocket state pushes with 20.
			if (rigidbody2D.velocity.x < speedCap){
				if (state == GrannyState.Normal)
				{
					rigidbody2D.AddForce(new Vector2(acceleration, 0));
				}
				else
				{
					rigidbody2D.AddForce(new Vector2(acceleration * rocketMultiplier, 0));
				}
			}
		}
	}

	void OnCollisionEnter2D()
	{
		touchingPlatform = true;
		anim.SetBool("Grounded", true);
		anim.SetBool("Jump", false);

		if (!gameStarted)
		{
			gameStarted = true;
			anim.SetBool("Restarted", false);
		}
		
		if (state == GrannyState.Rocket)
		{
			// Plays the crash sound when landing in Rocket state with horizontal speed under 2.
			if (rigidbody2D.velocity.x < 2)
			{
				if (sound)
				audio.PlayOneShot(crashSound);
			}
		}
	}

	void OnCollisionExit2D() {
		touchingPlatform = false;
		anim.SetBool("Grounded", false);
	}

	void GameStart() {
		distanceTraveled = 0;
		boosts = 3;
		GameManager.SetBoosts(boosts);
		gameStarted = false;
		GameManager.SetDistance(distanceTraveled);
		transform.localPosition = startPosition;
		anim.enabled = true;
		anim.SetBool("Restarted", true);
		anim.SetBool("Countdown", false);
		anim.SetBool("Jump", false);
		anim.SetFloat("VelocityX", 0);
		anim.SetFloat("VelocityY", 0);
		rigidbody2D.isKinematic = false;
		// Setting the velocity directly gives every run the same initial speed, whatever the
		// velocity was when physics stopped.
		rigidbody2D.velocity = new Vector2(startVelocity, 0);
		gameRunning = true;
	}
	
	void GameOver(){
		anim.enabled = false;
		rigidbody2D.isKinematic = true;
		gameRunning = false;
		gameStarted = false;
	}
	
	void GameCountDown() {
		state = GrannyState.Normal;
		transform.localPosition = startPosition;
		transform.renderer.enabled = true;
		boosts = 0;
		GameManager.SetBoosts(boosts);
		anim.enabled = true;
		anim.SetBool("Countdown", true);
	}
	
	public void AddPenalty() {
		// Replaces the whole velocity, so any vertical motion is dropped too.
		rigidbody2D.velocity = new Vector2(penaltyVelocity, 0);
		if (sound)
		audio.PlayOneShot(crashSound);
	}
		
	public bool AddBoost () {
		// Returns false at the cap so the caller can tell the pickup was refused.
		if (boosts >= 10) return false;
		boosts++;
		GameManager.SetBoosts(boosts);
		if (sound)
		audio.PlayOneShot(pickupSound);
		return true;
	}
}
