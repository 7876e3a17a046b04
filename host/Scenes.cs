// Builds each scene that the scripts load by name, as the editor would have: the objects that the
// scripts' public fields name, wired up. Art is a blank placeholder, a named box.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Player.Step runs a builder when its pending load activates, after unkept objects are
	/// dropped. The game scenes share one builder. For example, EasyGame starts at speed 4, caps at
	/// 8, uses gaps of 2.5, allows at most 2 obstacles and uses a booster rate of 50.
	/// </summary>
	public static void Register()
	{
		Player.scenes["MainMenu"] = MainMenu;
		Player.scenes["NewGame"] = NewGame;
		Player.scenes["Options"] = Options;
		Player.scenes["Credits"] = () => Script<CreditsMenuManager>().backButton = Button("backButton", 0, -2, 0);
		Player.scenes["ScoreMenu"] = ScoreMenu;
		Player.scenes["EasyGame"] = () => Game(4, 8, 2.5f, 2, 50);
		Player.scenes["MedGame"] = () => Game(5, 10, 3, 3, 40);
		Player.scenes["HardGame"] = () => Game(6, 12, 3.5f, 3, 30);
	}

	static GameObject Box(string name, float x, float y, float width, float height, Transform parent = null)
	{
		GameObject box = new GameObject(name);
		// The parent is set before the position, so x and y are relative to the parent when one is
		// given. The scale is the size that Collider2D uses as its box.
		box.transform.parent = parent;
		box.transform.localPosition = new Vector3(x, y, 0);
		box.transform.localScale = new Vector3(width, height, 1);
		// The renderer starts enabled, so the box appears in "show" until something disables it.
		box.AddComponent<Renderer>();
		return box;
	}

	/// <summary>
	/// A quad that shows its own cell of a 4x4 button sheet.
	/// </summary>
	static Transform Button(string name, float x, float y, int cell)
	{
		GameObject button = Box(name, x, y, 3, 0.8f);
		// The collider lets Physics2D.OverlapPoint find the button at a tap's position.
		button.AddComponent<Collider2D>();
		button.AddComponent<MeshFilter>();
		TexturePlacer placer = button.AddComponent<TexturePlacer>();
		placer.tiling = new Vector2(0.25f, 0.25f);
		// The offset is the cell's column and row by integer division; for example, cell 6 gives
		// (2, 1).
		placer.offset = new Vector2(cell % 4, cell / 4);
		return button.transform;
	}

	/// <summary>
	/// Each manager gets an object named after its type. Its Awake and Start run later in the same
	/// Step that built the scene.
	/// </summary>
	static T Script<T>() where T : MonoBehaviour, new() => new GameObject(typeof(T).Name).AddComponent<T>();

	static void MainMenu()
	{
		GameObject music = new GameObject("Music");
		// The AudioSource is added before MusicManager so that the manager's audio property finds
		// it. A duplicate on a later visit is destroyed, and the first stays as a kept object.
		music.AddComponent<AudioSource>().clip = new AudioClip { name = "theme" };
		music.AddComponent<MusicManager>();
		MainMenuManager menu = Script<MainMenuManager>();
		menu.newGame = Button("newGame", 0, 2, 0);
		menu.score = Button("score", 0, 1, 1);
		menu.options = Button("options", 0, 0, 2);
		menu.credits = Button("credits", 0, -1, 3);
		menu.signInButton = Button("signInButton", 0, -2, 4);
	}

	static void NewGame()
	{
		NewGameMenuManager menu = Script<NewGameMenuManager>();
		menu.background = Box("background", 0, 0, 10, 6).transform;
		menu.easyButton = Button("easyButton", 0, 2, 5);
		menu.normalButton = Button("normalButton", 0, 1, 6);
		menu.hardButton = Button("hardButton", 0, 0, 7);
		menu.backButton = Button("backButton", 0, -2, 0);
		menu.tutorial1 = Box("tutorial1", 0, 0, 10, 6).transform;
		menu.tutorial2 = Box("tutorial2", 0, 0, 10, 6).transform;
		menu.tutorial3 = Box("tutorial3", 0, 0, 10, 6).transform;
		menu.checkbox = Button("checkbox", 4, -2, 8);
		// The checkmark has no collider, so a tap at (4, -2) can only hit the checkbox.
		menu.checkmark = Box("checkmark", 4, -2, 0.5f, 0.5f).transform;
	}

	static void Options()
	{
		OptionsMenuManager menu = Script<OptionsMenuManager>();
		menu.tutorialButton = Button("tutorialButton", 0, 2, 9);
		menu.musicButton = Button("musicButton", 0, 1, 10);
		menu.sfxButton = Button("sfxButton", 0, 0, 11);
		menu.backButton = Button("backButton", 0, -2, 0);
		menu.tutorialCheck = Box("tutorialCheck", 2.5f, 2, 0.5f, 0.5f).transform;
		menu.musicCheck = Box("musicCheck", 2.5f, 1, 0.5f, 0.5f).transform;
		menu.sfxCheck = Box("sfxCheck", 2.5f, 0, 0.5f, 0.5f).transform;
	}

	static void ScoreMenu()
	{
		ScoreMenu menu = Script<ScoreMenu>();
		menu.localButton = Button("localButton", 0, 1, 12);
		menu.onlineButton = Button("onlineButton", 0, 0, 13);
		menu.backButton = Button("backButton", 0, -2, 0);
	}

	/// <summary>
	/// A game scene; the difficulties differ only in tuning. A jump clears a gap between platforms.
	/// </summary>
	static void Game(float startVelocity, float speedCap, float gap, int maxObstacles, int boosterSpawnRate)
	{
		UIController hud = Script<UIController>();
		// The ten boost icons form a row at y 5, 0.6 apart from x -9, so icon 9 sits at -3.6.
		for (int i = 0; i < 10; ++i)
		{
			hud.Icons[i] = Box("boost" + i, -9 + 0.6f * i, 5, 0.5f, 0.5f).transform;
		}
		for (int i = 0; i < 5; ++i)
		{
			// The digits start at the origin with a MeshFilter each. The tests expect digit0 at
			// mainScorePosition during a run and at endScorePosition after game over.
			hud.Score[i] = Box("digit" + i, 0, 0, 1, 1).transform;
			hud.Score[i].gameObject.AddComponent<MeshFilter>();
		}
		hud.mainScorePosition = new Vector2(9, 5);
		hud.endScorePosition = new Vector2(2, 0);

		SkylineManager skyline = Script<SkylineManager>();
		// Both quads are 1.6 wide, and the tests expect them to stay 1.6 apart after wrapping.
		skyline.paralax1 = Box("skyline1", 0, 0, 1.6f, 1).transform;
		skyline.paralax2 = Box("skyline2", 0, 0, 1.6f, 1).transform;
		skyline.speedmodifier = skyline.verticalModifier = 0.05f;

		// The runner is 0.5 by 1 and starts at (0, 2). Landing on a platform top of 0.5 puts its
		// centre at y 1.
		GameObject body = Box("runner", 0, 2, 0.5f, 1);
		// Its body is not kinematic, so Physics2D.Simulate applies gravity and landing to it.
		body.AddComponent<Rigidbody2D>();
		body.AddComponent<Collider2D>();
		body.AddComponent<Animator>();
		body.AddComponent<AudioSource>();
		GameObject smoke = new GameObject("smoke");
		// As a child, the smoke moves with the runner.
		smoke.transform.parent = body.transform;
		smoke.AddComponent<Animator>();
		Runner runner = body.AddComponent<Runner>();
		runner.smoke = smoke.AddComponent<Smoke>();
		runner.skyline = skyline;
		runner.startVelocity = startVelocity;
		runner.speedCap = speedCap;
		// For example, Easy's cap of 8 gives a transition speed of 6.
		runner.transitionSpeed = speedCap - 2;
		runner.acceleration = 2;
		runner.rocketMultiplier = 2;
		runner.penaltyVelocity = 3;
		runner.jumpVelocity = new Vector2(0, 400);
		runner.boostVelocity = new Vector2(0, 250);
		// The tests end a run by placing the runner below this value, at y -6.
		runner.gameOverY = -5;
		runner.jumpsound = new AudioClip { name = "jump" };
		runner.pickupSound = new AudioClip { name = "pickup" };
		runner.airJumpSound = new AudioClip { name = "air jump" };
		runner.crashSound = new AudioClip { name = "crash" };

		GameManager manager = Script<GameManager>();
		manager.platforms = new Platform[4];
		for (int i = 0; i < 4; ++i)
		{
			GameObject ground = Box("platform" + i, 0, 0, 10, 1);
			// Platforms are solid but hidden from "show".
			ground.GetComponent<Renderer>().enabled = false;
			ground.AddComponent<Collider2D>();
			Platform platform = manager.platforms[i] = ground.AddComponent<Platform>();
			platform.platformOffset = new Vector3(gap, 0, 0);
			platform.maxObstacles = maxObstacles;
			platform.boosterSpawnRate = boosterSpawnRate;
			platform.obstacles = new[] { Pickup("obstacle" + i + "a", -2, ground).AddComponent<Obstacle>(), Pickup("obstacle" + i + "b", 2, ground).AddComponent<Obstacle>() };
			platform.boosters = new[] { Pickup("booster" + i, 0, ground).AddComponent<Booster>() };
			// Each pickup needs the runner, because Booster calls runner.AddBoost when touched.
			Array.ForEach(platform.obstacles, o => o.runner = runner);
			Array.ForEach(platform.boosters, b => b.runner = runner);
		}
		// The first platform lies under the runner's start.
		manager.firstPosition = new Vector3(4 - gap, 0, 0);
		// A 3 s countdown lasts about 150 frames of 0.02 s.
		manager.countdownTime = 3;
		// GameManager recycles the oldest platform once its position plus 15 falls behind
		// Runner.distanceTraveled.
		manager.recycleDistance = 15;
	}

	/// <summary>
	/// An obstacle's or booster's box on its platform, a trigger.
	/// </summary>
	static GameObject Pickup(string name, float x, GameObject platform)
	{
		// As a child at local y 1, the pickup spans 0.5 to 1.5 and stands on the platform's top,
		// moving with it when the platform is recycled.
		GameObject pickup = Box(name, x, 1, 0.5f, 1, platform.transform);
		// As a trigger, the pickup is passed through rather than landed on, and it is entered once
		// per overlap.
		pickup.AddComponent<Collider2D>().isTrigger = true;
		pickup.AddComponent<Animator>();
		return pickup;
	}
}
