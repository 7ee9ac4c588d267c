/*
 * Builds ChooseLevel at build index 2, with three cubes showing the lock texture and a scenes
 * component that holds the cubes and their unlocked textures, then checks after one frame which
 * cubes show their level art.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectTests : EngineTest
{
	Texture2D locked = Art("lock");
	Texture2D[] unlocked = { Art("level1"), Art("level2"), Art("level3") };
	Renderer[] cubes;

	void BuildChooseLevel(bool debugOn = false)
	{
		LoadAt(2, "ChooseLevel", () =>
		{
			Make<OptimizeScreenResolution>("Optimize Screen Resolution");
			cubes = unlocked.Select((t, i) => Make<Renderer>("Level" + (i + 1))).ToArray();
			foreach (Renderer cube in cubes) cube.material.mainTexture = locked;
			scenes select = Make<scenes>("Levels");
			select.cube = cubes.Select(c => c.transform).ToArray();
			select.textures = unlocked;
			select.debugOn = debugOn;
			select.freeLevel = 2;
		});
		Host.Frame();
	}

	[Fact]
	public void LevelSelectUnlocksCubesUpToTheSavedLevel()
	{
		PlayerPrefs.SetInt("killredlevel", 1);
		Screen.SetResolution(2560, 1440, true);
		BuildChooseLevel();
		// A saved killredlevel of 1 unlocks cubes 1 and 2; the requested 2560 by 1440 must end at
		// 1920 by 1080.
		Assert.Equal(new Texture[] { unlocked[0], unlocked[1], locked }, cubes.Select(c => c.material.mainTexture));
		Assert.Equal((1920, 1080), (Screen.width, Screen.height));
		Assert.Equal(-1, Screen.sleepTimeout);
	}

	[Fact]
	public void DebugOnFirstFreesTheLevelsUpToFreeLevel()
	{
		BuildChooseLevel(debugOn: true);
		Assert.Equal(unlocked, cubes.Select(c => c.material.mainTexture));
	}
}
