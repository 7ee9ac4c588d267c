/*
 * Tests the tap-to-burst level: each test builds level 1 through Level(), adds balls with Ball(),
 * taps them through Tap() and checks the score label, which balls were destroyed, the sounds
 * played and the static clickdetecting.destroyed counter. Level() must run before Ball(), because
 * Ball() parents each ball under the container that Level() creates.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : EngineTest
{
	GUIText score;
	GameObject container;
	AudioSource sounds;

	/// <summary>Level 1 (build index 1): the camera that detects taps, the score label and the balls' container.</summary>
	clickdetecting Level()
	{
		// Set only inside the scene callback, so it stays null unless LoadAt has run that
		// callback.
		clickdetecting detect = null;
		LoadAt(1, "Level1", () =>
		{
			GameObject camera = MainCamera();
			sounds = camera.GetComponent<AudioSource>();
			detect = Host.Placeholders(camera.AddComponent<clickdetecting>());
			detect.scoreText = score = Make<GUIText>("Score");
			detect.scoreParticle = Host.Prefab(Make<Renderer>("Score").gameObject);
			detect.scoreParticleX = Host.Prefab(Make<Renderer>("ScoreX").gameObject);
			container = new GameObject("Container");
		});
		Host.Frame();
		return detect;
	}

	/// <summary>
	/// Shared burst prefab handed to every ball's chack; the constructor body attaches the
	/// ParticleAnimator that the first test inspects.
	/// </summary>
	GameObject particle = Host.Prefab(new GameObject("Burst"));

	public LevelTests() => particle.AddComponent<ParticleAnimator>();

	GameObject Ball(string colour, float x, float y)
	{
		// Name and tag both come from the colour, so a red ball is "red(Clone)" tagged "red", and
		// any colour other than "red" is drawn blue.
		var ball = new GameObject(colour + "(Clone)") { tag = colour };
		ball.transform.parent = container.transform;
		ball.transform.position = new Vector3(x, y, 0);
		ball.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
		ball.AddComponent<Renderer>().material.color = colour == "red" ? Color.red : Color.blue;
		ball.AddComponent<Collider>();
		ball.AddComponent<Rigidbody>();
		chack chain = ball.AddComponent<chack>();
		// Disabled so it does not run until a tap reaches it.
		chain.enabled = false;
		chain.particle = particle;
		// Inactive child with a 0.5 second particle system; the lone-ball test expects a wrong tap
		// to switch it on and later off.
		var wrong = new GameObject("Wrong touch");
		wrong.transform.parent = ball.transform;
		wrong.AddComponent<ParticleSystem>().duration = 0.5f;
		wrong.SetActive(false);
		return ball;
	}

	void Tap(GameObject ball, float seconds = 0.3f)
	{
		ClickAt(ball.transform.position);
		Host.Frame();
		// Turns seconds into a frame count at 0.02 s each, so the default 0.3 s gives 15 frames
		// and 0.1 s gives 5.
		Host.Frames((int)(seconds / 0.02f));
	}

	[Fact]
	public void TappingAGroupBurstsEveryChainedBallOfItsColourAndScores()
	{
		Level();
		// Red balls 0.5 apart form one chain; the blue ball and the red ball at x = 3 are outside
		// it and must survive.
		GameObject first = Ball("red", 0, 0), second = Ball("red", 0.5f, 0), third = Ball("red", 1, 0);
		GameObject blue = Ball("blue", 0, 0.5f), far = Ball("red", 3, 0);
		Host.Frame();
		Tap(first);
		Assert.Equal("30/1000", score.text);
		// Uses Unity's bool conversion on objects, which is false once an object is destroyed.
		Assert.False(first || second || third);
		Assert.True(blue && far);
		Assert.Equal(Color.red, particle.GetComponent<ParticleAnimator>().colorAnimation[4]);
		Assert.NotEmpty(Object.FindObjectsOfType(typeof(ParticleAnimator)));
		Assert.Equal("crackSound", Host.Played[0]);
	}

	[Theory]
	[InlineData(2, 0)]
	[InlineData(3, 30)]
	[InlineData(4, 50)]
	[InlineData(5, 100)]
	[InlineData(7, 150)]
	[InlineData(9, 300)]
	[InlineData(12, 500)]
	public void GroupSizesScoreByTheTable(int balls, int points)
	{
		clickdetecting detect = Level();
		detect.counterScore = 100;
		// Sets the group size directly, so no balls are needed to drive the scoring coroutine.
		clickdetecting.destroyed = balls;
		detect.StartCoroutine(detect.scoresCalculation());
		Host.Frames(15);
		// With counterScore 100, 4 balls give 100 + 50 = 150, so "150/1000"; 2 balls score nothing
		// and the label reads "0/1000".
		Assert.Equal(points == 0 ? "0/1000" : 100 + points + "/1000", score.text);
		Assert.Equal(0, clickdetecting.destroyed);
	}

	[Fact]
	public void RepeatingAGroupSizeMultipliesItsScoreAndAnotherSizeResetsIt()
	{
		clickdetecting detect = Level();
		// The third group of 3 shows "90" with the score3x badge; the following group of 4 shows
		// only its own 50, with no badge.
		foreach ((int balls, string label, string badge) in new[] { (3, "30", null), (3, "60", "score2x"), (3, "90", "score3x"), (4, "50", null) })
		{
			clickdetecting.destroyed = balls;
			detect.StartCoroutine(detect.scoresCalculation());
			Host.Frames(15);
			Assert.Equal(label + "/1000", score.text);
			GameObject shown = GameObject.Find("ScoreX(Clone)");
			Assert.Equal(badge, shown ? shown.GetComponent<Renderer>().material.name : null);
			// Removed so the next round's Find sees only its own badge.
			if (shown) Object.Destroy(shown);
		}
	}

	[Fact]
	public void ALoneBallCosts50NeverBelowZeroAndShowsWrongTouchWhileSoundsFollowTheSetting()
	{
		Level();
		GameObject lone = Ball("red", 0, 0);
		Ball("red", 2, 0);
		// Starts at 80 so the 50-point loss leaves 30, and the second loss is clamped at 0 instead
		// of -20.
		score.text = "80/1000";
		Tap(lone, 0.1f);
		Assert.Equal("30/1000", score.text);
		Assert.True(lone.transform.Cast<Transform>().Single().gameObject.activeSelf);
		Assert.Equal(new[] { "crackSound", "wrongSound" }, Host.Played);
		Host.Frames(25);
		Assert.False(lone.transform.Cast<Transform>().Single().gameObject.activeSelf);
		// With sounds switched off the second wrong tap plays nothing, so the list keeps its two
		// entries.
		PlayerPrefs.SetInt("SoundsActive", 0);
		Tap(lone);
		Assert.Equal("0/1000", score.text);
		Assert.Equal(2, Host.Played.Count);
	}

	[Fact]
	public void APausedGroupIsCountedButNotScored()
	{
		Level();
		GameObject first = Ball("red", 0, 0);
		Ball("red", 0.5f, 0);
		Ball("red", 1, 0);
		// With time stopped the group is still destroyed and counted, but the score label stays at
		// 0.
		Time.timeScale = 0;
		Tap(first);
		Assert.Equal("0/1000", score.text);
		Assert.Equal(3, clickdetecting.destroyed);
		Assert.Empty(GameObject.FindGameObjectsWithTag("red"));
	}
}
