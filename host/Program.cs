// The host: does the engine's part on the stand-in in stubs/. It starts at the main menu and reads
// commands until input ends: tap NAME, wait N, show.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}

	public static void Start()
	{
		Player.Reset();
		Scenes.Register();
		Application.LoadLevel("MainMenu");
		Player.Step();
	}

	public static GameObject Find(string name) => Player.objects.FirstOrDefault(o => o.name == name);

	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 2 && words[0] == "tap")
		{
			GameObject target = Find(words[1]);
			if (target == null)
			{
				Console.WriteLine("no object named " + words[1]);
				return;
			}
			Vector3 centre = target.transform.position;
			foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
			{
				Player.touch = new Touch { position = new Vector2(centre.x, centre.y), phase = phase };
				Player.Step();
			}
			Player.touch = null;
		}
		else if (words.Length == 2 && words[0] == "wait" && int.TryParse(words[1], out int frames))
		{
			for (int i = 0; i < frames; ++i)
			{
				Player.Step();
			}
		}
		else if (words.Length == 1 && words[0] == "show")
		{
			Console.WriteLine(Application.loadedLevelName);
			foreach (GameObject shown in Player.objects.Where(o => o.GetComponent<Renderer>() != null && o.GetComponent<Renderer>().enabled))
			{
				Vector3 position = shown.transform.position;
				Console.WriteLine($"  {shown.name} ({position.x:0.##}, {position.y:0.##}){Cell(shown)}");
			}
		}
		else if (words.Length > 0)
		{
			Console.WriteLine("unknown command: " + line);
		}
	}

	/// <summary>
	/// The column and row of the sheet cell that a quad's UVs show, counted from the top left.
	/// </summary>
	static string Cell(GameObject quad)
	{
		Vector2[] uv = quad.GetComponent<MeshFilter>()?.mesh.uv;
		if (uv == null) return "";
		float width = uv[3].x - uv[0].x, height = uv[3].y - uv[0].y;
		return $" cell {Math.Round(uv[0].x / width)},{Math.Round((1 - uv[3].y) / height)}";
	}
}
