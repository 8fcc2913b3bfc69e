/*
 * Builds the Menu and Gameplay scenes by hand. The host calls the registered Build method on each
 * load, so every object the scripts look up by name, tag or singleton is made here with its
 * inspector values. Make places a named, tagged object, and Box also gives it a box collider whose
 * trigger flag decides whether the host sends trigger messages or bounces a ball off it. The
 * objects kept across loads are made only while LevelManager.Instance is null. BuildGameplay adds
 * one inactive layout for each level id, counting up until Level.GetLevelById gives null.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/* Scenes
 * ======
 * - Builds the "Menu" and "Gameplay" scenes in code, as Unity would load them: the objects, names,
 *   tags, colliders and inspector values that the scripts look up. Art and sounds are blank placeholders.
 * - The field: x from -4 to 4 between the side walls, the goal at the top (y 6 to 8), the kicker at the bottom.
 */

public static class Scenes
{
	static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged")
	{
		GameObject o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, y);
		o.transform.parent = parent?.transform;
		return o;
	}

	/// <summary>
	/// Width and height are the whole size, centred on x and y: the Goal at 0,7 sized 3 by 2 spans
	/// x -1.5 to 1.5 and y 6 to 8.
	/// </summary>
	static GameObject Box(string name, string tag, float x, float y, float width, float height, bool trigger, GameObject parent = null)
	{
		GameObject o = Make(name, x, y, parent, tag);
		BoxCollider2D box = o.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return o;
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	public static void BuildMenu()
	{
		if (LevelManager.Instance == null) // Kept across the loads: made once
		{
			// Their Awake calls DontDestroyOnLoad, and it runs on a later frame than this build,
			// so the null check above only sees a manager left from an earlier load.
			Make("LevelManager").AddComponent<LevelManager>();
			Make("GameConstants").AddComponent<GameConstants>();
			GameObject sound = Make("SoundManager");
			SoundManager soundManager = sound.AddComponent<SoundManager>();
			soundManager.effectsSource = sound.AddComponent<AudioSource>();
			soundManager.loopSource = sound.AddComponent<AudioSource>();
			Make("PromoManager").AddComponent<PromoManager>();
		}

		UIController ui = Make("UIController").AddComponent<UIController>();
		ui.levelSelectScreen = Make("Level Select");
		// Four entries make a page: ShowLevelSelect puts pack index page × 4 + i in entry i, so
		// pack 1 fills two entries on page 0 and hides the other two.
		ui.levelEntries = Enumerable.Range(0, 4).Select(i => Make("Level Entry " + i, parent: ui.levelSelectScreen).AddComponent<Text>()).ToArray();
		ui.levelSelectScreen.SetActive(false);
		for (int pack = 0; pack < Level.Packs.Count; pack++)
			Make("Pack " + pack).AddComponent<LevelPackSelectButtonFootball>().PackId = pack;
		Make("VidCoinManualStarter").AddComponent<VidCoinManualStarter>();
	}

	public static void BuildGameplay()
	{
		GameObject camera = Make("Main Camera", tag: "MainCamera");
		// The host's camera maps screen to world through this size: it sees 16 units of height
		// around 0,0, from y -8 to 8, which holds both the goal and the kicker.
		camera.AddComponent<Camera>().orthographicSize = 8;
		camera.AddComponent<Animation>(); // Screen shake

		Footballer kicker = Make("Belt Buckle", 0, -6.5f).AddComponent<Footballer>();
		kicker.kickSound = Clip("kick");
		kicker.ForceMultiplier = 10;

		BallManager balls = Make("BallManager").AddComponent<BallManager>();
		balls.ball1 = MakeBall("Ball 1", 0, -4.5f); // On the spot
		balls.ball2 = MakeBall("Ball 2", 2.8f, -7);
		balls.ball3 = MakeBall("Ball 3", 3.5f, -7);
		balls.whistleSound = Clip("whistle");
		balls.scoringSound = Clip("scoring");
		balls.stadiumSound = Clip("stadium");

		// Along y 6 to 8 the row is shut from wall to wall: the goal trigger covers x -1.5 to 1.5,
		// the solid posts 1.5 to 2.1 on each side and the dead zones 2.1 to 4, where the walls'
		// inner faces are.
		Box("Goal", "Untagged", 0, 7, 3, 2, true).AddComponent<Goal>();
		Box("Left Post", "Goal Post", -1.8f, 7, 0.6f, 2, false);
		Box("Right Post", "Goal Post", 1.8f, 7, 0.6f, 2, false);
		Box("Left Dead Zone", "Dead Zone", -3.05f, 7, 1.9f, 2, false);
		Box("Right Dead Zone", "Dead Zone", 3.05f, 7, 1.9f, 2, false);
		Box("So Close Collider", "Untagged", -2.7f, 5.5f, 0.8f, 0.6f, true);
		Box("So Close Collider", "Untagged", 2.7f, 5.5f, 0.8f, 0.6f, true);
		Box("Left Wall", "Wall", -5, 0, 2, 20, false);
		Box("Right Wall", "Wall", 5, 0, 2, 20, false);
		Box("Bottom Wall", "Wall", 0, -9, 10, 2, false);
		Box("Comeback Line", "Untagged", 0, -3.5f, 8, 0.2f, true);

		foreach (string popup in new[] { "So Close Text", "Ricochet Text", "Stopped Text", "Rocket Speed Text", "Touched Post Text", "Boomerang Text" })
			Make(popup, parent: Make(popup + " Parent")).AddComponent<Animation>();
		Make("Goal Text").AddComponent<Animation>();
		Make("Scored Balls Text").AddComponent<Text>();
		Make("Panel Tuto").AddComponent<Animation>();

		GameObject results = Make("Game Over", 0, 20); // Off screen until the game over
		GameOver gameOver = results.AddComponent<GameOver>();
		gameOver.applauseSound = Clip("applause");
		gameOver.boooSound = Clip("boos");
		results.AddComponent<Animation>();
		foreach (string child in new[] { "Medal Bronze", "Medal Silver", "Trophy", "Button Next Level" })
			Make(child, parent: results);
		Make("Final Score Displayer", parent: results).AddComponent<Text>();
		Make("Level Name", parent: results).AddComponent<Text>();
		Make("Mini Screenshot", parent: results).AddComponent<Image>();

		Make("Gameplay").AddComponent<Gameplay>();
		Make("Win").AddComponent<AudioSource>();
		Make("GameManager").AddComponent<GameManager>();
		UIGameplayController hud = Make("UIGameplayController").AddComponent<UIGameplayController>();
		hud.HUD = Make("HUD");
		hud.HUD.SetActive(false);

		LookManager looks = Make("LookManager").AddComponent<LookManager>();
		looks.hairs = new[] { new Sprite { name = "short hair" }, new Sprite { name = "long hair" }, new Sprite { name = "curly hair" } };
		looks.hairColors = new[] { new Color(0.1f, 0.1f, 0.1f), new Color(0.9f, 0.8f, 0.3f), new Color(0.6f, 0.3f, 0.1f) };

		FootballLevelManagerGameplay levels = Make("Levels").AddComponent<FootballLevelManagerGameplay>();
		// Layouts are added in id order and the loop stops at the first id with no level, so with
		// ids 0 to 5 Levels[id] is the layout of level id.
		for (int id = 0; Level.GetLevelById(id) != null; id++)
			levels.Levels.Add(MakeLayout(id));

		FacebookFriendManager friends = Make("FacebookFriendManager").AddComponent<FacebookFriendManager>();
		friends.Friends = new Dictionary<string, float> { { "Ana", 400 }, { "Ben", 900 } };
	}

	static Ball MakeBall(string name, float x, float y)
	{
		GameObject ball = Make(name, x, y, tag: "Ball");
		// Through the host, each frame keeps 1 - 0.3 × deltaTime of the ball's speed.
		ball.AddComponent<Rigidbody2D>().drag = 0.3f;
		ball.AddComponent<CircleCollider2D>().radius = 0.3f;
		ball.AddComponent<SpriteRenderer>();
		return ball.AddComponent<Ball>();
	}

	// One layout a level: the keeper in front of the goal and more defenders as the levels go on
	static GameObject MakeLayout(int id)
	{
		GameObject layout = Make("Level " + id);
		// Every layout has the solid keeper just under the goal and a trigger defender; levels 2
		// and up add a defender moving vertically, and levels 4 and up one more, so level 3 has
		// three players.
		MakeDefender<GoalKeeper>(Box("Goal Keeper", "Goal Keeper", 0, 5.2f, 0.6f, 0.4f, false, layout), true, 0.3f, 2);
		MakeDefender<Defender>(Box("Defender", "Defender", -2, 2, 0.8f, 0.8f, true, layout), true, 0.3f, 1.5f);
		if (id >= 2)
			MakeDefender<Defender>(Box("Defender", "Defender", 2.6f, -0.5f, 0.8f, 0.8f, true, layout), false, 1, 2);
		if (id >= 4)
			MakeDefender<Defender>(Box("Defender", "Defender", -1, 3.5f, 0.8f, 0.8f, true, layout), true, 0.5f, 1.5f);
		// Inactive, so the host wakes no script under it until it is activated.
		layout.SetActive(false);
		return layout;
	}

	static void MakeDefender<T>(GameObject player, bool horizontally, float distance, float duration) where T : Defender, new()
	{
		T defender = player.AddComponent<T>();
		defender.moveHorizontally = horizontally;
		defender.moveVertically = !horizontally;
		defender.beginMovingRight = true;
		defender.movementDistance = distance;
		defender.durationOfMovement = duration;
		Make("Hair", player.transform.position.x, player.transform.position.y + 0.3f, player).AddComponent<SpriteRenderer>();
	}
}
