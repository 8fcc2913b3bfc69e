/*
 * Tests that play whole three-ball rounds on level 0 or 1 and check the results screen through
 * Player.View, the scores and stars saved, the results buttons, the share message in the UI
 * language, and the video-ad start.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class ResultsTests : Play
{
	[Fact]
	public void ThirdBallShowsAndSavesTheResults()
	{
		// Goal, defender hit and wall give 300 - 150 + 100 = 250; one goal earns the bronze medal
		// and one star.
		string log = Do("pack:0", "level:0", Goal, DefenderHit, Wall);
		Assert.EndsWith("Results: Level 0, score 250, medals [Medal Bronze], next level button shown, miniature 720x1280", Player.View());
		Assert.Contains("[Sound] applause\n[Animation] Game Over\n[Analytics] Game / End / Goals Scored / 1", log);
		Assert.Equal(250, PlayerPrefs.GetInt("score_0"));
		Assert.Equal(1, UserProgression.GetStarsForLevel(0, 0));
		// Back on pack 0's level select, level 0 shows its single star and level 1 is now open.
		Assert.EndsWith("Level 0 *-- | Level 1 --- | Level 2 locked | Level 3 locked", Do("menu", "pack:0") + Player.View());
	}

	[Fact]
	public void ResultsFollowTheGoalsScored()
	{
		// Three wall shots score no goal, so the saved score stays 0 and level 1 stays locked.
		string log = Do("pack:0", "level:0", Wall, Wall, Wall);
		Assert.Contains("[Sound] boos", log);
		Assert.EndsWith("Results: Level 0, score 0, medals [], next level button hidden, miniature 720x1280", Player.View());
		Assert.Equal(0, PlayerPrefs.GetInt("score_0"));
		Assert.False(UserProgression.IsLevelUnlocked(0, 1));

		// A quick retry followed by three goals earns all three medals and three stars.
		Do("quickretry", Goal, Goal, Goal);
		Assert.Contains("medals [Medal Bronze Medal Silver Trophy]", Player.View());
		Assert.Equal(3, UserProgression.GetStarsForLevel(0, 0));
	}

	[Fact]
	public void ResultsButtonsReplayMoveOnOrGoBack()
	{
		// With no goal the next-level button is hidden, so "next" leaves the results on screen.
		Do("pack:0", "level:0", Slow, Slow, Slow, "next");
		Assert.Contains("Results: Level 0", Player.View());
		Do("retry");
		Assert.Equal(1, PromoManager.Instance.Retries);
		Assert.Equal("Level 0: score 0, goals 0/3, ball 1/3", Player.View());

		Do(Goal, Slow, Slow, "next");
		Assert.Equal("Level 1: score 0, goals 0/3, ball 1/3", Player.View());
		Do(Slow, Slow, Slow, "quickretry");
		Assert.Equal("Level 1: score 0, goals 0/3, ball 1/3", Player.View());
		Do(Slow, Slow, Slow, "menu");
		Assert.Equal("Menu: packs 0 1", Player.View());
		Do("pack:0", "level:1", "back");
		Assert.Equal("Menu: packs 0 1", Player.View());
	}

	[Fact]
	public void ShareSendsTheScoreInTheSystemLanguage()
	{
		Do("pack:0", "level:0", Goal, Slow, Slow);
		Assert.Contains("[Share] Football: I just scored 300 in Football, try to beat this! https://example.com/ (image 720x1280)", Do("share"));
		CultureInfo language = CultureInfo.CurrentUICulture;
		// The UI culture is switched to French for the second share and restored in finally, so
		// later tests keep the original language.
		CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
		try
		{
			Assert.Contains("[Share] Football: Je viens de faire 300 sur Football, essaye de battre ça ! https://example.com/ (image 720x1280)", Do("share"));
		}
		finally
		{
			CultureInfo.CurrentUICulture = language;
		}
	}

	[Fact]
	public void VideoAdsStartWhenOnWithAnId()
	{
		// With video ads on and no game id set, an error is logged; once an id is set, VidCoin
		// starts with it.
		GameConstants.Instance.UseVidCoin = true;
		Assert.Contains("Error: [VidCoinManualStarter] Can't start VidCoin because no GameId is set in GameConstants", Do("pack:0", "level:0", "back"));
		GameConstants.Instance.VidCoinGameId = "test-game";
		Assert.Contains("[VidCoin] started with game id test-game", Do("pack:0", "level:0", "back"));
	}
}
