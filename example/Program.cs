// Plays the engine's part, as Unity's editor and player would: registers the game's scenes in this build order,
// builds each from the game's own scripts with the inspector values they need and blank placeholder art, then plays
// by stepping frames with set input and sent messages, printing what a player would see and hear.
//   0 Splash, 1 Loading, 2 ChooseLevel, 3 Level1, 4 Level2 (the level scenes of the first part), then the second
//   part's 5 Game, 6 Level_Manager, 7 Entry_Page.
using System;
using System.Linq;
using JalbeNor;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Cubes() prints texture names, so "lock" means a cube still shows this art and "level1" or
	/// "level2" means it shows that entry of levelArt.
	/// </summary>
	static readonly Texture2D locked = new Texture2D { name = "lock" };
	static readonly Texture[] levelArt = { new Texture2D { name = "level1" }, new Texture2D { name = "level2" } };
	/// <summary>
	/// The last scene name Step announced; Step prints a load only when Application.loadedLevelName
	/// differs from it.
	/// </summary>
	static string scene = "";
	static int played;

	static void Main()
	{
		Host.AddScene("Splash", Splash);
		Host.AddScene("Loading", () => new GameObject("Loading").AddComponent<loading>());
		Host.AddScene("ChooseLevel", ChooseLevel);
		Host.AddScene("Level1", Level);
		Host.AddScene("Level2", Level);
		Host.AddScene("Game", Game);
		Host.AddScene("Level_Manager", Back);
		Host.AddScene("Entry_Page", Back);
		// Taller than 1080, so once OptimizeScreenResolution.optimizeScreenResolutionNow runs the
		// screen becomes 2560*1080/1440 = 1920 by 1080; the screen line printed after ChooseLevel
		// shows which size is in force.
		Screen.SetResolution(2560, 1440, true);
		Host.Load("Splash");
		while (Application.loadedLevelName != "ChooseLevel") Step(1, 0.1f);
		// A scene loads at the end of a frame, so one more frame runs its Start methods and first
		// Update before anything is read.
		Step();
		Say("screen " + Screen.width + "x" + Screen.height + ", cubes show " + Cubes());

		// With the camera at (0, 0, -10) and an orthographic size of 5, a 1920 by 1080 screen maps
		// the cube at x = -1 to pixel (852, 540).
		Vector3 cube = Camera.main.WorldToScreenPoint(GameObject.Find("Level1").transform.position);
		Say("tap on the cube Level1");
		Host.Touch(TouchPhase.Began, cube.x, cube.y);
		Step(2);
		// 50 frames of 0.02 s make the one second the next line reports.
		Step(50);
		// Counts the container's children still at the spawner's height of 6; Vector3 == allows a
		// difference under 1e-5, and the four balls placed at y = -3 are not counted.
		int dropped = GameObject.Find("Container").transform.Cast<Transform>().Count(ball => ball.position.y == 6);
		Say("level label " + GameObject.Find("LevelText").GetComponent<GUIText>().text + ", " + dropped + " balls dropped in a second");
		// The x given to Tap is that of a ball that Level placed at y = -3.
		Tap("the first of three red balls", -1);
		Tap("the lone blue ball", 3);

		Say("a bad box falls into the killer");
		var box = new GameObject("box") { tag = "bad" };
		// There is no physics step to send the trigger message, so it is sent by hand with the
		// box's collider.
		GameObject.Find("Killer").SendMessage("OnTriggerEnter", box.AddComponent<Collider>());
		Step(65);
		Say("next level button shown: " + GameObject.Find("Next level").GetComponent<GUITexture>().enabled + ", killredlevel " + PlayerPrefs.GetInt("killredlevel"));
		Say("tap on the level-select button");
		GameObject.Find("Select level").SendMessage("OnMouseDown");
		Step(2);
		Say("cubes show " + Cubes());

		Say("the second part's game starts");
		Application.LoadLevel("Game");
		Step(2);
		foreach (string drawn in Host.Drawn) Say("draws " + drawn);
		for (int i = 0; i < 2; i++)
		{
			Say("Escape");
			Host.KeyUp(KeyCode.Escape);
			Step(30);
		}
	}

	static void Say(string text) => Console.WriteLine(text);

	static void Step(int frames = 1, float seconds = 0.02f)
	{
		for (int i = 0; i < frames; i++)
		{
			Host.Frame(seconds);
			if (Application.loadedLevelName != scene) Say("scene " + Application.loadedLevel + " \"" + (scene = Application.loadedLevelName) + "\" loads");
			foreach (string clip in Host.Played.Skip(played)) Say("plays " + clip);
			played = Host.Played.Count;
		}
	}

	static string Cubes() => string.Join(", ", new[] { "Level1", "Level2" }.Select(n => GameObject.Find(n).GetComponent<Renderer>().material.mainTexture.name));

	static void Tap(string ball, float x)
	{
		Vector3 at = Camera.main.WorldToScreenPoint(new Vector3(x, -3, 0));
		Say("Fire1 on " + ball);
		// The button counts as down only in the next frame; Host.Frame clears it at that frame's
		// end.
		Host.Click(at.x, at.y);
		Step(16);
		Say("score label " + GameObject.Find("Score").GetComponent<GUIText>().text);
	}

	static GameObject MainCamera()
	{
		// Camera.main finds it only by this tag, and WorldToScreenPoint and ScreenPointToRay
		// measure from this position.
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		return camera;
	}

	static void Splash()
	{
		var splash = new GameObject("Splash");
		splash.AddComponent<Renderer>().material.color = Color.clear;
		splash.AddComponent<FadeController>();
	}

	static void ChooseLevel()
	{
		MainCamera().AddComponent<onMouseDown>();
		new GameObject("Optimize Screen Resolution").AddComponent<OptimizeScreenResolution>();
		Transform[] cubes = new[] { "Level1", "Level2" }.Select((name, i) =>
		{
			var cube = new GameObject(name);
			cube.transform.position = new Vector3(i * 2 - 1, 0, 0);
			cube.AddComponent<Renderer>().material.mainTexture = locked;
			cube.AddComponent<Collider>();
			cube.AddComponent<chooseLevel>().@lock = locked;
			return cube.transform;
		}).ToArray();
		scenes select = new GameObject("Levels").AddComponent<scenes>();
		select.cube = cubes;
		select.textures = levelArt;
	}

	static GameObject Ball(string colour, Color color)
	{
		// The prefab stays out of the scene, so Find and frame messages reach only the copies that
		// Place makes; its tag is its colour name.
		var ball = Host.Prefab(new GameObject(colour) { tag = colour });
		ball.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
		ball.AddComponent<Renderer>().material.color = color;
		ball.AddComponent<Collider>();
		ball.AddComponent<Rigidbody>();
		chack chain = ball.AddComponent<chack>();
		chain.enabled = false;
		chain.particle = Host.Prefab(new GameObject("Burst"));
		chain.particle.AddComponent<ParticleAnimator>();
		var wrong = new GameObject("Wrong touch");
		wrong.transform.parent = ball.transform;
		wrong.AddComponent<ParticleSystem>();
		wrong.SetActive(false);
		return ball;
	}

	/// <summary>
	/// Copies stand at y = -3 under the container; the red ones at -1, -0.5 and 0 are 0.5 apart,
	/// wider than a ball's 0.4 scale, so a tap at x = -1 meets only the first.
	/// </summary>
	static void Place(GameObject prefab, Transform container, float x) =>
		UnityEngine.Object.Instantiate(prefab, new Vector3(x, -3, 0), Quaternion.identity).transform.parent = container;

	static void Level()
	{
		// Fills the script's unset asset fields, such as textures and clips but not components or
		// game objects, with blank placeholders named after the fields.
		clickdetecting detect = Host.Placeholders(MainCamera().AddComponent<clickdetecting>());
		detect.scoreText = new GameObject("Score").AddComponent<GUIText>();
		detect.scoreParticle = Host.Prefab(new GameObject("Points"));
		detect.scoreParticle.AddComponent<Renderer>();
		detect.scoreParticleX = detect.scoreParticle;
		new GameObject("LevelText").AddComponent<GUIText>().gameObject.AddComponent<guitextcolor>().color = Color.white;

		GameObject red = Ball("red", Color.red), blue = Ball("blue", Color.blue);
		instantiate spawner = new GameObject("Container").AddComponent<instantiate>();
		spawner.transform.position = new Vector3(0, 6, 0);
		spawner.ballsArray = new[] { red.transform, blue.transform };
		Place(red, spawner.transform, -1);
		Place(red, spawner.transform, -0.5f);
		Place(red, spawner.transform, 0);
		Place(blue, spawner.transform, 3);

		killer end = new GameObject("Killer").AddComponent<killer>();
		end.nextlevel = Hidden("Next level");
		end.congratulations = Hidden("Congratulations");
		end.failed = Hidden("Failed");
		Host.Placeholders(new GameObject("Select level").AddComponent<GUITexture>().gameObject.AddComponent<selectlevel>());
	}

	static GUITexture Hidden(string name)
	{
		GUITexture texture = new GameObject(name).AddComponent<GUITexture>();
		texture.enabled = false;
		return texture;
	}

	static void Game()
	{
		MainCamera();
		new GameObject("Ratio").AddComponent<RatioLevelManager>();
		TextLevelManager text = new GameObject("Labels").AddComponent<TextLevelManager>();
		text.style = new GUIStyle();
		text.color = Color.white;
		text.labels.Add("Level 1");
		text.positions.Add(new Vector2(0, 4));
		text.labels.Add("Knock the bad boxes down");
		text.positions.Add(new Vector2(0, 3));
		text.fontSizes.Add(120);
		Back();
	}

	/// <summary>
	/// Game, Level_Manager and Entry_Page all get this back button with isScenesGame set.
	/// </summary>
	static void Back() => new GameObject("Back").AddComponent<QuitButtonController>().isScenesGame = true;
}
