/*
 * Tests the menu scenes: the splash fade, the loading hop to level select, the level-select cubes
 * and the GUI and texture buttons. Scenes get their build index from the order they are
 * registered, so the assertions compare loadedLevel with those indices. Opens() and Clicks() drive
 * one button and return the index loaded after one frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : EngineTest
{
	[Fact]
	public void SplashFadesInThenOutAndLoadsScene1()
	{
		Host.AddScene("Splash", () =>
		{
			Renderer splash = Make<Renderer>("Splash");
			splash.material.color = new Color(1, 1, 1, 0);
			splash.gameObject.AddComponent<FadeController>();
		});
		Host.AddScene("Loading", () => { });
		Host.Load("Splash");
		Material fade = GameObject.Find("Splash").GetComponent<Renderer>().material;
		// 31 steps of 0.1 s is 3.1 s, when the alpha is near its peak. One more step lowers it,
		// which shows the fade has turned.
		Host.Frames(31, 0.1f);
		Assert.InRange(fade.color.a, 0.92f, 0.94f);
		Host.Frame(0.1f);
		Assert.InRange(fade.color.a, 0.9f, 0.92f);
		// At 4.9 s the splash (index 0) is still loaded, and by 5.1 s "Loading", registered
		// second, is at index 1.
		Host.Frames(17, 0.1f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Frames(2, 0.1f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LoadingOpensTheLevelSelect()
	{
		Host.AddScene("Loading", () => Make<loading>());
		Host.AddScene("ChooseLevel", () => { });
		Host.Load("Loading");
		Host.Frame();
		Assert.Equal("ChooseLevel", Application.loadedLevelName);
	}

	chooseLevel Cube(Texture shown, Texture locked)
	{
		Host.AddScene("ChooseLevel", () => { });
		Host.AddScene("Level1", () => { });
		Host.Load("ChooseLevel");
		// The cube is named "Level1", the scene that a tap is expected to open.
		chooseLevel cube = Make<Renderer>("Level1").gameObject.AddComponent<chooseLevel>();
		cube.GetComponent<Renderer>().material.mainTexture = shown;
		cube.@lock = locked;
		return cube;
	}

	[Fact]
	public void TappingAnUnlockedCubeOpensTheLevelNamedAfterIt()
	{
		Cube(Art("level1"), Art("lock")).SendMessage("OnMouseDown");
		Host.Frame();
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void ALockedCubeOpensNothingUnlessTestAppIsSet()
	{
		Texture2D locked = Art("lock");
		// When the shown texture is the lock texture the cube counts as locked, and only testApp
		// lets the tap through.
		chooseLevel cube = Cube(locked, locked);
		cube.SendMessage("OnMouseDown");
		Host.Frame();
		Assert.Equal("ChooseLevel", Application.loadedLevelName);
		cube.testApp = true;
		cube.SendMessage("OnMouseDown");
		Host.Frame();
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	/// <summary>Registers scenes 0 to 17, "ChooseLevel" at 4, and loads scene 5.</summary>
	static void Scene5()
	{
		for (int i = 0; i <= 17; i++) Host.AddScene(i == 4 ? "ChooseLevel" : "Scene" + i, () => { });
		Host.Load("Scene5");
	}

	static int Opens(Component button, string message = "OnMouseDown")
	{
		button.SendMessage(message);
		Host.Frame();
		return Application.loadedLevel;
	}

	/// <summary>Starts the scene's buttons, then clicks at this screen position.</summary>
	static int Clicks(float x, float y)
	{
		Host.Frame();
		Host.Click(x, y);
		Host.Frame();
		return Application.loadedLevel;
	}

	[Fact]
	public void GuiButtonsScaleTheir1920x1080LayoutAndEscapeGoesTo16()
	{
		// Half of the 1920x1080 layout, so each button point is halved; y is written as 540 minus
		// the GUI y.
		Screen.SetResolution(960, 540, false);
		Scene5();
		Make<nextlevel>().guiSkin = new GUISkin();
		// nextlevel opens the scene after the current one: from 5 it opens 6.
		Assert.Equal(6, Clicks(470, 540 - 470));
		Make<backtomenu>().guiSkin = new GUISkin();
		Assert.Equal(16, Clicks(200, 540 - 75));
		// Reloaded so the next button starts from scene 5 again.
		Host.Load("Scene5");
		Make<IconBacktomenu>().guiSkin = new GUISkin();
		Assert.Equal(16, Clicks(600, 540 - 50));
		Host.Load("Scene5");
		Make<nextlevel>().guiSkin = new GUISkin();
		Host.KeyUp(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(16, Application.loadedLevel);
	}

	[Fact]
	public void MenuButtonsSwapTexturesAndOpenTheirScenes()
	{
		Scene5();
		Texture2D normal = Art("normal"), over = Art("over");
		// restart swaps textures on mouse messages, while startnewgame below uses the Finger
		// messages.
		restart again = Make<GUITexture>().gameObject.AddComponent<restart>();
		(again.textura, again.texturaover) = (normal, over);
		again.SendMessage("OnMouseOver");
		Assert.Same(over, again.GetComponent<GUITexture>().texture);
		again.SendMessage("OnMouseExit");
		Assert.Same(normal, again.GetComponent<GUITexture>().texture);
		startnewgame newGame = Make<GUITexture>().gameObject.AddComponent<startnewgame>();
		(newGame.textura, newGame.texturaover) = (normal, over);
		newGame.SendMessage("FingerOver");
		Assert.Same(over, newGame.GetComponent<GUITexture>().texture);
		newGame.SendMessage("FingerExit");
		Assert.Same(normal, newGame.GetComponent<GUITexture>().texture);
		PlayerPrefs.SetInt("Status Start", 1);
		Host.KeyUp(KeyCode.Escape);
		// restart reloads the current scene (5), resets "Status Start" to 0 and is destroyed along
		// with the old scene.
		Assert.Equal((5, 0), (Opens(again), PlayerPrefs.GetInt("Status Start")));
		Assert.False(again);
		// Index 4 is the "ChooseLevel" scene registered by Scene5().
		Assert.Equal(4, Opens(Make<selectlevel>()));
		Host.Load("Scene5");
		startbutton start = Make<startbutton>();
		Host.Frame();
		// After one frame, startbutton is expected to have drawn the image credit line.
		Assert.Contains(Host.Drawn, d => d.Contains("Images Courtesy NASA/JPL-Caltech"));
		Assert.Equal(2, Opens(start));
		Assert.Equal(16, Opens(Make<startbutton__>()));
	}
}
