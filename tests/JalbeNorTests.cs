/*
 * Exercises the JalbeNor scripts: tests set the screen size, player prefs and scene builders, run
 * frames, and then check positions, drawn labels, which audio sources survive loads, delayed
 * actions, animations and played clips.
 */
using System.Linq;
using JalbeNor;
using UnityEngine;
using Xunit;

public class JalbeNorTests : EngineTest
{
	[Fact]
	public void TheSkyStaysCentredOnItsCameraAndCloudsEaseACopy()
	{
		var camera = new GameObject("Camera");
		// Built inactive, the camera wakes nothing as its components are added, so sky is set
		// before SetActive(true) wakes both components.
		camera.SetActive(false);
		camera.AddComponent<Camera>();
		camera.AddComponent<SkyCamera>().sky = Make<Sky>("Sky");
		camera.SetActive(true);
		camera.transform.position = new Vector3(3, 4, 5);
		Host.Frame();
		Assert.Equal(camera.transform.position, GameObject.Find("Sky").transform.position);
		Assert.False(Make<SkyCamera>().enabled);
		var preset = new CloudParameters();
		CloudParameters eased = preset.Clone();
		// Tone moves halfway from the preset's 1.5 to 2, giving 1.75, and the preset keeps 1.5, so
		// Clone must give a separate copy.
		eased.Lerp(new CloudParameters { Tone = 2 }, 0.5f);
		Assert.Equal((1.75f, 1.5f), (eased.Tone, preset.Tone));
	}

	[Fact]
	public void LabelsAreDrawnAtTheirPlacesScaledToTheScreenOrWithTheDefaults()
	{
		Screen.SetResolution(960, 540, false);
		MainCamera();
		Make<RatioLevelManager>();
		TextLevelManager text = Make<TextLevelManager>();
		(text.style, text.color) = (new GUIStyle(), Color.green);
		text.labels.AddRange(new[] { "One", "Two" });
		text.positions.AddRange(new[] { new Vector2(0, 0), new Vector2(1, 2) });
		text.fontSizes.Add(60);
		text.colors.Add(Color.red);
		text.alignments.Add(TextAnchor.UpperLeft);
		Host.Frame();
		// At 960 by 540, with a camera showing 10 units of height, one unit is 54 pixels: (0,0)
		// lands at the centre 480,270, and (1,2) lands at 480+54=534 and 270-108=162, with y
		// counting down from the top; the size 60 is expected as 30 here.
		Assert.Equal(new[]
		{
			"label \"One\" at (x:480, y:270, width:0, height:0), size 30, UpperLeft, " + Color.red,
			"label \"Two\" at (x:534, y:162, width:0, height:0), size 50, MiddleCenter, " + Color.green,
		}, Host.Drawn);
		TextLevelManager.Clear();
		Host.Frame();
		Assert.Empty(Host.Drawn);
	}

	static T Music<T>(string tag) where T : Component, new()
	{
		var music = new GameObject("Music") { tag = tag };
		music.AddComponent<AudioSource>().clip = Clip("theme", 100);
		return music.AddComponent<T>();
	}

	/// <summary>
	/// FindObjectsOfType lists components only on objects that are active in the hierarchy and not
	/// destroyed, so a removed duplicate drops out.
	/// </summary>
	static AudioSource[] Sources() => Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>().ToArray();

	[Fact]
	public void OneMusicControllerSurvivesAndPlaysOnlyInItsScenes()
	{
		foreach (string scene in new[] { "Menu", "Game" })
			Host.AddScene(scene, () => Music<MusicController>("QualatraMusic").PlayInLevelSceneName = new[] { "Menu" });
		Host.Load("Menu");
		Host.Frame();
		AudioSource music = Assert.Single(Sources());
		Assert.True(music.isPlaying);
		Application.LoadLevel("Game");
		Host.Frames(2);
		// Game builds a controller of its own, yet the one source left is still the Menu one, now
		// stopped because Game is not in its list.
		Assert.Equal(new[] { music }, Sources());
		Assert.False(music.isPlaying);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(0)]
	public void BothMusicControllersKeepOneCopyAndPlayOnlyWhileMusicIsOn(int musicActive)
	{
		PlayerPrefs.SetInt("MusicActive", musicActive);
		Host.AddScene("Game", () =>
		{
			Music<MusicInGameController>("MusicInGame");
			Music<MusicController>("QualatraMusic").PlayInLevelSceneName = new[] { "Game" };
		});
		Host.Load("Game");
		// Reloading the scene builds both controllers again, yet only two sources may remain, one
		// per controller.
		Application.LoadLevel("Game");
		Host.Frames(3);
		Assert.Equal(2, Sources().Length);
		Assert.Equal(musicActive == 1 ? new[] { "theme", "theme" } : new string[0], Host.Played);
		Assert.All(Sources(), music => Assert.Equal(musicActive == 1, music.isPlaying));
	}

	[Fact]
	public void AButtonActionStartsEachClipAndAnimationAfterItsOwnDelay()
	{
		AudioSource button = Make<AudioSource>("Button");
		Animation animation = button.gameObject.AddComponent<Animation>();
		var press = new AnimationClip { name = "Press" };
		animation.AddClip(press, "Press");
		AnimationSoundController actions = button.gameObject.AddComponent<AnimationSoundController>();
		actions.audioController.Add(new AnimationSoundController.audioSetting { audioClip = Clip("click"), playAfterSeconds = 0.1f });
		actions.audioController.Add(new AnimationSoundController.audioSetting { audioClip = Clip("whoosh"), playAfterSeconds = 0.5f });
		actions.animationController.Add(new AnimationSoundController.animationSetting { animation = press, playAfterSeconds = 0.3f });
		Host.Frame();
		button.SendMessage("ButtonActionStart");
		// The checks after 10, 20 and 30 frames fall between the delays 0.1, 0.3 and 0.5 seconds,
		// so click, then Press, then whoosh appear in turn.
		Host.Frames(10);
		Assert.Equal(("click", false), (string.Join(" ", Host.Played), animation.IsPlaying("Press")));
		Host.Frames(10);
		Assert.Equal(("click", true), (string.Join(" ", Host.Played), animation.IsPlaying("Press")));
		Host.Frames(10);
		Assert.Equal(new[] { "click", "whoosh" }, Host.Played);
	}

	[Fact]
	public void ABadBoxThatFallsPlaysItsFallThenSettlesBackAndLooksAroundUnlessKnockedFar()
	{
		var box = new GameObject("bad box");
		var monster = new GameObject("Monster_animations01");
		monster.transform.parent = box.transform;
		Animation animation = monster.AddComponent<Animation>();
		foreach (string clip in new[] { "LookingAround", "UnbalancedBoxFalling" }) animation.AddClip(new AnimationClip(), clip);
		box.AddComponent<CollisionAnimationDetect>();
		Host.Frame(0.1f);
		// A small drop with a 30-degree tilt must start the fall clip; twenty 0.1-second frames
		// later the box must be level with LookingAround playing, and a drop to -3 must leave it
		// tilted.
		box.transform.position = new Vector3(0, -0.3f, 0);
		box.transform.rotation = Quaternion.Euler(0, 0, 30);
		Host.Frame(0.1f);
		Assert.True(animation.IsPlaying("UnbalancedBoxFalling"));
		Host.Frames(20, 0.1f);
		Assert.True(animation.IsPlaying("LookingAround"));
		Assert.Equal(0, box.transform.rotation.z);
		box.transform.position = new Vector3(0, -3, 0);
		box.transform.rotation = Quaternion.Euler(0, 0, 30);
		Host.Frames(20, 0.1f);
		Assert.NotEqual(0, box.transform.rotation.z);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(0)]
	public void AHitPlaysTheCollisionClipWhileSoundsAreOn(int soundsActive)
	{
		PlayerPrefs.SetInt("SoundsActive", soundsActive);
		CollisionSound wood = Host.Placeholders(Make<AudioSource>().gameObject.AddComponent<CollisionSound>());
		PlayCollisionSound crash = Host.Placeholders(Make<PlayCollisionSound>());
		Host.Frame();
		// SendMessage passes the Collision to a receiver taking one parameter; wood comes before
		// collision1 because the messages are sent in that order.
		wood.gameObject.SendMessage("OnCollisionEnter", new Collision());
		crash.gameObject.SendMessage("OnCollisionEnter", new Collision());
		Assert.Equal(soundsActive == 1 ? new[] { "wood", "collision1" } : new string[0], Host.Played);
	}

	[Fact]
	public void APressOnAPoleSpawnsTheParticleAndPlaysTheSoundUnlessItIsNoDestroy()
	{
		NewClick tap = Host.Placeholders(MainCamera().AddComponent<NewClick>());
		tap.particleToHit1 = Host.Prefab(new GameObject("Spark"));
		var pole = new GameObject("pole");
		pole.AddComponent<Collider>();
		pole.AddComponent<Rigidbody>();
		pole.transform.position = new Vector3(1, 1, 0);
		Host.Frame();
		ClickAt(pole.transform.position);
		Host.Frame();
		Assert.Equal(pole.transform.position, GameObject.Find("Spark(Clone)").transform.position);
		pole.tag = "noDestroy";
		ClickAt(pole.transform.position);
		Host.Frame();
		// Host.Played builds up over the test, so the one poleSound comes from the first click and
		// the noDestroy click adds nothing.
		Assert.Equal(new[] { "poleSound" }, Host.Played);
	}

	[Fact]
	public void AfterTheHandRecorderClickTheObjectIsMovedAway()
	{
		MakeExplosion boom = Make<MakeExplosion>();
		Host.Frame();
		Assert.Equal(new Vector3(), boom.transform.position);
		boom.SendMessage("clickedByHandRecorder");
		Host.Frame();
		Assert.Equal(new Vector3(8888, 8888, 8888), boom.transform.position);
	}

	[Fact]
	public void TheWaterEffectBobsOnASineOfRealTime()
	{
		Transform water = Make<MoveEffectsUpDown>().transform;
		water.position = new Vector3(0, 0, 4);
		// With timeScale 0 scaled time stands still, yet y still changes between the two frames;
		// the second check compares to 4 decimal places.
		Time.timeScale = 0;
		Host.Frame(1);
		Assert.Equal(new Vector3(-1.85f, -2, 4), water.position);
		Host.Frame(1);
		Assert.Equal(-2.03f, water.position.y, 4);
	}
}
