using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/* Player
 * ======
 * - The start: does the host's part that Unity and its scenes would do. Loads the "Menu" scene, then
 *   hands each of the player's actions to the scripts, steps the frames and tells what the player sees.
 * - Actions: pack:N, level:N, shot:DX,DY (pull the buckle by DX,DY world units and let go), retry,
 *   quickretry, next, share, menu (the results buttons), back (the device's back key).
 */

public static class Player
{
	public static void Main(string[] actions)
	{
		Start();
		Console.WriteLine(View());
		foreach (string action in actions)
		{
			Console.WriteLine("> " + action);
			Act(action);
			Console.WriteLine(View());
		}
	}

	public static void Start()
	{
		Host.RegisterScene("Menu", Scenes.BuildMenu);
		Host.RegisterScene("Gameplay", Scenes.BuildGameplay);
		Host.Reset();
		Application.LoadLevel("Menu");
		Host.Frames(2);
	}

	public static void Act(string action)
	{
		string[] words = action.Split(':');
		string argument = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "pack":
				GameObject button = GameObject.Find("Pack " + argument);
				Press(button, () => button.GetComponent<LevelPackSelectButtonFootball>().Action());
				break;
			case "level": ChooseLevel(argument); break;
			case "shot":
				float[] pull = argument.Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
				Press(Footballer.Instance?.gameObject, () => Shoot(pull[0], pull[1]));
				break;
			case "retry": PressOnResults(() => GameOver.Instance.Retry()); break;
			case "quickretry": PressOnResults(() => GameOver.Instance.QuickRetry()); break;
			case "next": PressOnResults(() => GameOver.Instance.NextLevel(), "Button Next Level"); break;
			case "share": PressOnResults(() => GameOver.Instance.Share()); break;
			case "menu": PressOnResults(() => GameOver.Instance.BackToMenuSelector()); break;
			case "back": Host.PressKey(KeyCode.Escape); Host.Frames(60); break;
			default: Console.WriteLine("Unknown action: " + action); break;
		}
	}

	static void Press(GameObject button, Action press)
	{
		if (button == null)
		{
			Console.WriteLine("That is not on the screen.");
			return;
		}
		press();
		Host.Frames(60);
	}

	static bool ResultsShown => GameManager.Instance != null && GameManager.Instance.CurrentGameState == GameManager.GameState.GAMEOVER;

	static void PressOnResults(Action press, string button = "Game Over") => Press(ResultsShown ? GameObject.Find(button) : null, press);

	// Only a shown, unlocked entry of the level select can be chosen
	static void ChooseLevel(string id)
	{
		Text entry = UIController.Instance == null ? null : UIController.Instance.levelEntries
			.FirstOrDefault(e => e.gameObject.activeInHierarchy && e.text.Split(' ')[1] == id && !e.text.EndsWith("locked"));
		Press(entry?.gameObject, () => LevelManager.Instance.LoadLevelById(int.Parse(id)));
	}

	// Drags the buckle from its place by the pull and lets go
	public static void Pull(float dx, float dy)
	{
		Footballer kicker = Footballer.Instance;
		Vector3 rest = kicker.transform.position;
		kicker.OnBeginDrag(new PointerEventData { position = Camera.main.WorldToScreenPoint(rest) });
		PointerEventData end = new PointerEventData { position = Camera.main.WorldToScreenPoint(rest + new Vector3(dx, dy)) };
		kicker.OnDrag(end);
		kicker.OnEndDrag(end);
	}

	// Shoots, then runs the frames until the ball rests
	static void Shoot(float dx, float dy)
	{
		Ball ball = Footballer.Instance.CurrentBall;
		int playingBall = BallManager.Instance.playingBall;
		Pull(dx, dy);
		for (int frame = 0; frame < 3600 && ball != null && Footballer.Instance.CurrentBall == null && BallManager.Instance.playingBall == playingBall; frame++)
			Host.Frame();
	}

	public static string View()
	{
		if (UIController.Instance != null)
		{
			string menu = "Menu: packs " + string.Join(" ", UnityEngine.Object.FindObjectsOfType<LevelPackSelectButtonFootball>().Select(b => b.PackId));
			if (UIController.Instance.levelSelectScreen.activeSelf)
				menu += "\nLevel select, pack " + LevelManager.Instance.CurrentPackId + ": "
					+ string.Join(" | ", UIController.Instance.levelEntries.Where(e => e.gameObject.activeSelf).Select(e => e.text));
			return menu;
		}
		string view = "Level " + LevelManager.Instance.CurrentLevel.id + ": score " + GameManager.Instance.CurrentScore
			+ ", goals " + TextOf("Scored Balls Text") + ", ball " + Math.Min(BallManager.Instance.playingBall, 3) + "/3";
		if (!ResultsShown)
			return view;
		Sprite miniature = GameObject.Find("Mini Screenshot").GetComponent<Image>().sprite;
		return view + "\nResults: " + TextOf("Level Name") + ", score " + TextOf("Final Score Displayer")
			+ ", medals [" + string.Join(" ", new[] { "Medal Bronze", "Medal Silver", "Trophy" }.Where(m => GameObject.Find(m) != null)) + "]"
			+ ", next level button " + (GameObject.Find("Button Next Level") != null ? "shown" : "hidden")
			+ ", miniature " + (miniature == null ? "none" : miniature.texture.width + "x" + miniature.texture.height);
	}

	static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;
}
