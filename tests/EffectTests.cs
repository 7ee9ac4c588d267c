/*
 * Drives the game's effect scripts through Host and the engine classes. Each test builds objects
 * with Make or Actor, steps time with Host.Frame and Host.Frames, sends messages or touches, and
 * checks textures, audio, transforms or animations. Host.Played gathers the clips played over a
 * whole test.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class EffectTests : EngineTest
{
	[Fact]
	public void TheMusicSurvivesSceneLoadsAndTheSwitchTogglesIt()
	{
		Host.AddScene("Menu", () => { });
		Host.AddScene("Level", () => { });
		Host.Load("Menu");
		GameObject player = Make<musicplayer>("musicplayer").gameObject;
		AudioSource music = player.AddComponent<AudioSource>();
		music.clip = Clip("theme", 100);
		music.Play();
		musicswitch toggle = Host.Placeholders(Make<GUITexture>("Switch").gameObject.AddComponent<musicswitch>());
		GUITexture shown = toggle.GetComponent<GUITexture>();
		Host.Frame();
		toggle.SendMessage("OnMouseDown");
		toggle.SendMessage("OnMouseOver");
		// A mouse-over while the music is off keeps the off texture; once the music is back on,
		// the same message shows textureover.
		Assert.Equal(("textureoff", false), (shown.texture.name, music.isPlaying));
		toggle.SendMessage("OnMouseDown");
		Assert.Equal(("texture", true), (shown.texture.name, music.isPlaying));
		toggle.SendMessage("OnMouseOver");
		Assert.Equal("textureover", shown.texture.name);
		Application.LoadLevel("Level");
		Host.Frame();
		// Object's bool conversion is false for a destroyed object, so the player must outlive the
		// load and still be playing, while the switch must not.
		Assert.True(player && music.isPlaying);
		Assert.False(toggle);
	}

	[Fact]
	public void ABeganTouchSendsOnMouseDownToWhatItHitsAtMostEvery50ms()
	{
		MainCamera().AddComponent<onMouseDown>();
		Collider target = Make<Collider>("Pop");
		target.gameObject.AddComponent<AudioSource>().clip = Clip("pop");
		target.gameObject.AddComponent<click>();
		Host.Frames(5);
		Vector3 at = Camera.main.WorldToScreenPoint(target.transform.position);
		foreach (TouchPhase phase in new[] { TouchPhase.Moved, TouchPhase.Began, TouchPhase.Began })
		{
			// Moved must trigger nothing; of the two Began touches on consecutive frames only the
			// first may reach click, so exactly one pop is recorded.
			Host.Touch(phase, at.x, at.y);
			Host.Frame();
		}
		Assert.Equal(new[] { "pop" }, Host.Played);
	}

	[Fact]
	public void LabelsAndLayoutFollowTheScreenAndTheLevel()
	{
		Screen.SetResolution(1024, 600, false);
		Texture[] pictures = Enumerable.Range(1, 6).Select(i => Art("level" + i)).ToArray();
		for (int i = 0; i <= 6; i++)
			Host.AddScene("Level" + i, () =>
			{
				Make<GUIText>("LevelText").gameObject.AddComponent<guitextcolor>().color = Color.red;
				Host.Placeholders(Make<GUIText>("Score").gameObject.AddComponent<gui>());
				Make<GUITexture>("Picture").gameObject.AddComponent<levelChange>().texturesArray = pictures;
				Make<GUITexture>("Fire").gameObject.AddComponent<GUITexturePlacingFire>();
			});
		Host.Load("Level3");
		Host.Frame();
		GUIText level = GameObject.Find("LevelText").GetComponent<GUIText>();
		Assert.Equal(("Level3", 70, Color.red), (level.text, level.fontSize, level.material.color));
		Assert.Equal("mediumFont", GameObject.Find("Score").GetComponent<GUIText>().font.name);
		// Level3 must show pictures[2], the art named level3; the Fire inset below is pinned to
		// the 1024 by 600 screen set above.
		Assert.Same(pictures[2], GameObject.Find("Picture").GetComponent<GUITexture>().texture);
		Assert.Equal(new Rect(341, 200, 200, 50), GameObject.Find("Fire").GetComponent<GUITexture>().pixelInset);
		Application.LoadLevel(6);
		Host.Frames(2);
		// Level6 builds a LevelText too, yet Find, which skips destroyed and inactive objects,
		// must come back null two frames after the load.
		Assert.False(GameObject.Find("LevelText"));
	}

	[Fact]
	public void AliensBlinkBirdsVanishBodiesStayFlatAndBumpsSoften()
	{
		moveFish fish = Host.Placeholders(Make<moveFish>("Fish"));
		Renderer alien = Make<Renderer>("Alien");
		alien.transform.parent = fish.transform;
		alien.material.mainTexture = fish.openEyes;
		var seen = new List<Texture>();
		// Records the texture before each frame, for up to 3000 frames, until the closed eyes have
		// been seen; Host.Frame runs as part of the loop's increment.
		for (int i = 0; i < 3000 && !seen.Contains(fish.closedEyes); i++, Host.Frame()) seen.Add(alien.material.mainTexture);
		Assert.Contains(fish.closedEyes, seen);
		Host.Frames(6);
		Assert.Same(fish.openEyes, alien.material.mainTexture);

		birdDestroy bird = Make<birdDestroy>();
		bird.SendMessage("OnBecameInvisible");
		zlock body = Make<Rigidbody>().gameObject.AddComponent<zlock>();
		body.transform.position = new Vector3(1, 2, 3);
		body.transform.rotation = Quaternion.Euler(0, 0, 40);
		ballsound bump = Host.Placeholders(Make<AudioSource>().gameObject.AddComponent<ballsound>());
		Host.Frame();
		// Destroy only queues an object, and the queue is applied at the end of a frame, so the
		// bird can read as gone only after this Host.Frame.
		Assert.False(bird);
		Assert.Equal((new Vector3(1, 2, 0), 0f), (body.transform.position, body.transform.rotation.z));
		var volumes = new List<float>();
		// The increment runs after each bump: i steps to 1, 2, 3, 4, volumeUp becomes true only
		// when i reaches 4, and then one Host.Frame(2) passes, so the fifth bump alone follows
		// volumeUp true and is back at 0.7.
		for (int i = 0; i < 5; i++, ballsound.volumeUp = i == 4, Host.Frame(2))
		{
			bump.SendMessage("OnCollisionEnter");
			volumes.Add(bump.GetComponent<AudioSource>().volume);
		}
		Assert.Equal(new[] { 0.7f, 0.4f, 0.2f, 0.2f, 0.7f }, volumes);
		Assert.Equal(Enumerable.Repeat("collisionSound", 5), Host.Played);
	}

	/// <summary>
	/// Each clip is added under its own name; a null parent leaves the actor at the root.
	/// </summary>
	static Animation Actor(Transform parent, string name, params string[] clips)
	{
		var actor = new GameObject(name);
		actor.transform.parent = parent;
		Animation animation = actor.AddComponent<Animation>();
		foreach (string clip in clips) animation.AddClip(new AnimationClip { name = clip }, clip);
		return animation;
	}

	[Fact]
	public void AnimateObjectQueuesTheMonstersInMainAndTheDragonElsewhere()
	{
		animateObject monsters = null;
		Animation monster = null, dragon = null;
		LoadAt(0, "main", () =>
		{
			monsters = Make<animateObject>("Monsters");
			monster = Actor(monsters.transform, "mini-mon_1_animations", "walk_01", "run_02", "run_03", "jump_03", "death_02", "up_02", "action_04", "idle_01");
		});
		// pauseAnimation is not public, so reflection sets it before waitForMe(0.5f) is started by
		// hand; the 20- and 10-frame checks then bracket when walk_01 begins.
		typeof(animateObject).GetField("pauseAnimation", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(monsters, true);
		monsters.StartCoroutine(monsters.waitForMe(0.5f));
		Host.Frames(20);
		Assert.False(monster.IsPlaying("walk_01"));
		Host.Frames(10);
		Assert.True(monster.IsPlaying("walk_01"));
		Host.Frames(50);
		Assert.True(monster.IsPlaying("run_02"));
		Animation extra = Actor(null, "Extra", "wave");
		monsters.StartCoroutine(monsters.playRandomAnimation(extra.transform, "wave"));
		Host.Frames(301);
		Assert.True(extra.IsPlaying("wave"));

		// The dragon is built under a fresh animateObject in a scene other than main, which this
		// test registered at build index 0.
		Host.AddScene("Cave", () => dragon = Actor(Make<animateObject>().transform, "BadDragon", "LookingAround", "HittingWalls", "KickingBoxWithFoot", "KickingFloorWithFoot"));
		Application.LoadLevel("Cave");
		Host.Frames(2);
		Assert.True(dragon.IsPlaying("LookingAround"));
		Host.Frames(50);
		Assert.True(dragon.IsPlaying("HittingWalls"));
	}
}
