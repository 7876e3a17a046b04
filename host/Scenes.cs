// Builds each scene that the scripts load by name, as the editor would have: the objects that the
// scripts' public fields name, wired up. Art is a blank placeholder, a named box.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Player.scenes["MainMenu"] = MainMenu;
		Player.scenes["NewGame"] = NewGame;
		Player.scenes["Options"] = Options;
		Player.scenes["Credits"] = () => Script<CreditsMenuManager>().backButton = Button("backButton", 0, -2, 0);
		Player.scenes["ScoreMenu"] = ScoreMenu;
		Player.scenes["EasyGame"] = () => { };
		Player.scenes["MedGame"] = () => { };
		Player.scenes["HardGame"] = () => { };
	}

	static GameObject Box(string name, float x, float y, float width, float height, Transform parent = null)
	{
		GameObject box = new GameObject(name);
		box.transform.parent = parent;
		box.transform.localPosition = new Vector3(x, y, 0);
		box.transform.localScale = new Vector3(width, height, 1);
		box.AddComponent<Renderer>();
		return box;
	}

	/// <summary>
	/// A quad that shows its own cell of a 4x4 button sheet.
	/// </summary>
	static Transform Button(string name, float x, float y, int cell)
	{
		GameObject button = Box(name, x, y, 3, 0.8f);
		button.AddComponent<Collider2D>();
		button.AddComponent<MeshFilter>();
		TexturePlacer placer = button.AddComponent<TexturePlacer>();
		placer.tiling = new Vector2(0.25f, 0.25f);
		placer.offset = new Vector2(cell % 4, cell / 4);
		return button.transform;
	}

	static T Script<T>() where T : MonoBehaviour, new() => new GameObject(typeof(T).Name).AddComponent<T>();

	static void MainMenu()
	{
		GameObject music = new GameObject("Music");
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
}
