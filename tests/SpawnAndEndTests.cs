/*
 * Tests the ball spawner's timing and placement, the tap-to-pop click component and the killer
 * trigger that ends a level. Spawner() loads a level at a given build index and returns the
 * spawner, whose clones become its children. Killer() loads one of Level0 to Level17 and wires
 * disabled result textures plus one tappable ball. Enter() sends a trigger entry with a tagged
 * collider.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SpawnAndEndTests : EngineTest
{
	static Transform Spawner(int level)
	{
		instantiate spawner = null;
		LoadAt(level, "Level", () => spawner = Make<instantiate>("Spawner"));
		spawner.transform.position = new Vector3(0, 5, 0);
		spawner.ballsArray = new[] { Host.Prefab(Make<Renderer>("red").gameObject).transform };
		return spawner.transform;
	}

	[Fact]
	public void TheSpawnerClonesARandomBallAcrossTheScreenAtTheInterval()
	{
		Transform spawner = Spawner(1);
		Host.Frames(17);
		// No clone after 17 frames; the first appears on the 18th.
		Assert.Empty(spawner);
		Host.Frame();
		var ball = (Transform)Assert.Single(spawner);
		Assert.Equal("red(Clone)", ball.name);
		Assert.Equal(5, ball.position.y);
		// The horizontal range and the scale are both stretched by the 16:9 aspect; scale is
		// 16/9/1.8, about 0.988.
		Assert.InRange(ball.position.x, -1.1f * 16 / 9, 1.5f * 16 / 9);
		Assert.Equal(16 / 9f / 1.8f, ball.localScale.x, 4);
	}

	[Theory]
	[InlineData(1, 0.90f)]
	[InlineData(6, 0.80f)]
	[InlineData(13, 0.62f)]
	public void TheSpawnIntervalShortensWithTheLevel(int level, float secondSpawn)
	{
		Transform spawner = Spawner(level);
		while (spawner.Cast<Transform>().Count() < 2) Host.Frame(0.01f);
		Assert.InRange(Time.time, secondSpawn - 0.005f, secondSpawn + 0.025f);
	}

	[Fact]
	public void ATapWhileTheLevelIsOnPlaysItsSoundAndRemovesTheObject()
	{
		click pop = Make<AudioSource>("pop").gameObject.AddComponent<click>();
		pop.GetComponent<AudioSource>().clip = Clip("pop");
		Host.Frame();
		pop.SendMessage("OnMouseDown");
		// The object is still alive 4 frames after the tap and gone 2 frames later, once its sound
		// has played.
		Host.Frames(4);
		Assert.True(pop);
		Host.Frames(2);
		Assert.False(pop);
		Assert.Equal(new[] { "pop" }, Host.Played);
	}

	killer end;

	Collider Enter(string tag)
	{
		var box = new GameObject(tag) { tag = tag };
		end.gameObject.SendMessage("OnTriggerEnter", box.AddComponent<Collider>());
		return box.GetComponent<Collider>();
	}

	void Killer(int level, int reds)
	{
		for (int i = 0; i <= 17; i++) Host.AddScene("Level" + i, () => { });
		Host.Load("Level" + level);
		end = Make<killer>("Killer");
		// Number of "bad" entries needed to finish the level.
		end.reds = reds;
		(end.nextlevel, end.congratulations, end.failed) = (Make<GUITexture>(), Make<GUITexture>(), Make<GUITexture>());
		end.nextlevel.enabled = end.congratulations.enabled = end.failed.enabled = false;
		Make<click>("Ball").gameObject.AddComponent<AudioSource>().clip = Clip("pop");
		Host.Frame();
	}

	[Fact]
	public void TheLastBadObjectShowsTheNextLevelButtonAndSavesTheUnlock()
	{
		Killer(5, 2);
		Enter("bad");
		Host.Frames(70);
		Assert.False(end.nextlevel.enabled);
		Collider last = Enter("bad");
		Host.Frames(59);
		Assert.False(end.nextlevel.enabled);
		Host.Frames(2);
		Assert.True(end.nextlevel.enabled);
		// On level 5 the saved unlock is 3, two below the level number.
		Assert.Equal(3, PlayerPrefs.GetInt("killredlevel"));
		Assert.False(click.turnOn);
		// The collider of the entering object is destroyed.
		Assert.False(last);
	}

	[Theory]
	[InlineData(5, 4, 4)]
	[InlineData(17, 20, 15)]
	public void TheUnlockIsNeverLoweredButOnTheLastLevelWhichCongratulates(int level, int saved, int kept)
	{
		PlayerPrefs.SetInt("killredlevel", saved);
		Killer(level, 1);
		Enter("bad");
		Host.Frames(125);
		// Level 5 keeps the higher saved 4, but level 17 overwrites 20 with 15.
		Assert.Equal(kept, PlayerPrefs.GetInt("killredlevel"));
		Assert.Equal(level == 17, end.congratulations.enabled);
		Assert.Equal(level != 17, end.nextlevel.enabled);
	}

	[Fact]
	public void AGoodObjectFailsTheLevelAtOnceAndStopsTapping()
	{
		Killer(5, 1);
		// A "good" entry shows the failed texture at once. After that, neither a bad entry nor a
		// tap on the ball has any effect.
		Enter("good");
		Assert.True(end.failed.enabled);
		Enter("bad");
		GameObject.Find("Ball").SendMessage("OnMouseDown");
		Host.Frames(70);
		Assert.False(end.nextlevel.enabled);
		Assert.Empty(Host.Played);
		Assert.True(GameObject.Find("Ball"));
	}
}
