/*
 * Tests that start each game anew through Play, drive it with Player actions such as "pack:N",
 * "level:N" or a buckle pull, and then check the game's singletons, scene objects and the text the
 * game logged during those actions. Shots are named constants from Play, each tuned to produce one
 * event on the first level's field. The tests share one engine world, so each one begins by
 * choosing a pack and a level and relies on Play's constructor having cleared PlayerPrefs.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests : Play
{
	[Fact]
	public void PackOpensItsLevelSelect()
	{
		Do("pack:1");
		Assert.Equal(1, LevelManager.Instance.CurrentPackId);
		Assert.Same(Level.GetPackById(1), LevelManager.Instance.CurrentPack);
		// Progress is fresh, so both levels at the end of pack 1's select view must be listed as
		// locked; only the end of the view is compared.
		Assert.EndsWith("Level select, pack 1: Level 4 locked | Level 5 locked", Player.View());
	}

	[Fact]
	public void LevelStartsWithItsLayoutBallAndHud()
	{
		string log = Do("pack:0", "level:0");
		Assert.Contains("[Sound] stadium (loop)", log);
		Assert.Contains("[Animation] Panel Tuto", log);
		Assert.Contains("[Friends] Ben (900) at (3.0, 450.0, 0.0)", log);
		Assert.Equal(GameManager.GameState.INGAME, GameManager.Instance.CurrentGameState);
		Assert.Equal(0, GameManager.Instance.CurrentScore);
		Assert.True(UIGameplayController.Instance.HUD.activeSelf);
		Assert.Same(BallManager.Instance.ball1, Footballer.Instance.CurrentBall);
		Assert.NotNull(GameObject.Find("Level 0"));
		Assert.Null(GameObject.Find("Level 1"));
		// The filter keeps only objects tagged "Defender", leaving out any other object that
		// carries a Defender component.
		Defender defender = Object.FindObjectsOfType<Defender>().First(d => d.CompareTag("Defender"));
		Assert.NotNull(defender.hairRenderer.sprite);
		Vector3 place = defender.transform.position;
		// Ten frames of patrol must move the defender sideways away from where it started.
		Host.Frames(10);
		Assert.NotEqual(place.x, defender.transform.position.x);

		// Level 2 is unlocked directly so the test can check that it opens without the tutorial
		// panel level 0 showed.
		UserProgression.UnlockLevel(0, 2);
		Do("back", "pack:0", "level:2");
		Assert.Null(GameObject.Find("Panel Tuto"));
	}

	[Fact]
	public void PullShootsFromTheBucklesRestOncePerBall()
	{
		Do("pack:0", "level:0");
		Ball ball = Footballer.Instance.CurrentBall;
		Rigidbody2D body = ball.GetComponent<Rigidbody2D>();

		// A pull of 0.05 is too short to shoot, so the same ball stays current and at rest.
		Player.Pull(0, -0.05f);
		Assert.Same(ball, Footballer.Instance.CurrentBall);
		Assert.Equal(0, body.velocity.magnitude);

		// The expected x speed of 1.6 is ten times the reverse of the pull's -0.16, while the long
		// -4 pull is capped at the ball's maxSpeed on y.
		Player.Pull(-0.16f, -4);
		Assert.Equal(1.6f, body.velocity.x, 2);
		Assert.Equal(ball.maxSpeed, body.velocity.y);
		// A second pull on a ball already shot must leave its velocity unchanged.
		Player.Pull(-1, -1);
		Assert.Equal(1.6f, body.velocity.x, 2);
		Host.Frames(10);
		Assert.Equal(-6.5f, Footballer.Instance.transform.position.y, 3);

		// After 60 more frames the second ball is up, and a long sideways pull of 4 must give it
		// exactly -maxSpeed on x.
		Host.Frames(60);
		Player.Pull(4, -0.16f);
		Assert.Equal(-ball.maxSpeed, BallManager.Instance.ball2.GetComponent<Rigidbody2D>().velocity.x);
	}

	/// <summary>
	/// Each case gives a shot, the score it must leave and the popup lines that must appear
	/// together, in this order, in the log.
	/// </summary>
	[Theory]
	[InlineData(Wall, 100, "[Animation] Ricochet Text")]
	[InlineData(Post, -50, "[Animation] Touched Post Text\n[Animation] Boomerang Text")]
	[InlineData(LeftPost, -100, "[Animation] Touched Post Text\n[Animation] Stopped Text")]
	[InlineData(SoClose, 50, "[Animation] So Close Text")]
	[InlineData(DefenderHit, -150, "[Animation] Stopped Text\n[Animation] Main Camera\n[Sound] whistle")]
	public void BallEventsScoreAndPlayTheirPopup(string shot, int score, string popups)
	{
		Do("pack:0", "level:0");
		string log = Do(shot);
		Assert.Equal(score, GameManager.Instance.CurrentScore);
		// The ball-change line is removed first because it can fall between two expected popup
		// lines.
		Assert.Contains(popups, log.Replace("Changing ball : 2\n", ""));
		Assert.Same(BallManager.Instance.ball2, Footballer.Instance.CurrentBall);
	}

	[Fact]
	public void DeadZoneAndSlowBallsStop()
	{
		// A shot into the dead zone and a slow shot score nothing: the first ball ends high, above
		// y 5, the second stops short, and the third becomes current.
		Do("pack:0", "level:0", DeadZone, Slow);
		Assert.Equal(0, GameManager.Instance.CurrentScore);
		Assert.True(BallManager.Instance.ball1.transform.position.y > 5);
		Assert.InRange(BallManager.Instance.ball2.transform.position.y, -3.5f, 0);
		Assert.Same(BallManager.Instance.ball3, Footballer.Instance.CurrentBall);
	}

	[Fact]
	public void GoalScoresAndBringsTheNextBall()
	{
		Do("pack:0", "level:0");
		string log = Do(Goal);
		Assert.Contains("[Animation] Goal Text\n[Animation] Rocket Speed Text", log);
		Assert.Equal(300, GameManager.Instance.CurrentScore);
		Assert.Equal("1/3", Get<UnityEngine.UI.Text>("Scored Balls Text").text);
		Assert.Same(BallManager.Instance.ball2, Footballer.Instance.CurrentBall);

		// This second goal, from a shorter pull, adds 200 for a total of 500 with no rocket popup,
		// unlike the first goal's 300.
		Assert.DoesNotContain("Rocket", Do("shot:-0.12,-1.1"));
		Assert.Equal(500, GameManager.Instance.CurrentScore);
		Assert.Equal("2/3", Get<UnityEngine.UI.Text>("Scored Balls Text").text);
	}

	[Fact]
	public void KeeperCatchesBallsBelowItsCentreOnly()
	{
		// A straight shot is caught: the ball becomes a child of the keeper, adds no score and
		// keeps the keeper's x as the keeper moves.
		Do("pack:0", "level:0", Straight);
		Transform keeper = Object.FindObjectOfType<GoalKeeper>().transform;
		Ball caught = BallManager.Instance.ball1;
		Assert.Same(keeper, caught.transform.parent);
		Assert.Equal(0, GameManager.Instance.CurrentScore);
		Host.Frames(30);
		Assert.Equal(keeper.position.x, caught.transform.position.x);

		Ball high = BallManager.Instance.ball2;
		// The second ball is placed 0.7 left of and 0.15 above the keeper's centre and shot right;
		// it must end with no parent and still left of the keeper, so it was not caught.
		high.transform.position = keeper.position + new Vector3(-0.7f, 0.15f);
		high.Shoot(new Vector2(6, 0));
		Host.Frames(30);
		Assert.Null(high.transform.parent);
		Assert.True(high.transform.position.x < keeper.position.x);
	}

	[Fact]
	public void DefendersTurnAtTheEndsOfTheirPatrol()
	{
		UserProgression.UnlockLevel(0, 2);
		Do("pack:0", "level:2");
		Defender[] defenders = Object.FindObjectsOfType<Defender>().Where(d => d.CompareTag("Defender")).ToArray();
		// The sum x + y of each defender is tracked, and its lowest and highest values are kept
		// over 300 frames.
		float[] lowest = defenders.Select(d => d.transform.position.x + d.transform.position.y).ToArray(), highest = lowest.ToArray();
		for (int frame = 0; frame < 300; frame++)
		{
			Host.Frame();
			for (int i = 0; i < defenders.Length; i++)
			{
				float place = defenders[i].transform.position.x + defenders[i].transform.position.y;
				lowest[i] = System.Math.Min(lowest[i], place);
				highest[i] = System.Math.Max(highest[i], place);
			}
		}
		// The spreads must round to 0.6 and 2.0; the sequence comparison also requires exactly two
		// tagged defenders, in the order FindObjectsOfType returns them.
		Assert.Equal(new[] { 2 * 0.3f, 2 * 1f }, highest.Zip(lowest, (h, l) => (float)System.Math.Round(h - l, 2)));
	}
}
