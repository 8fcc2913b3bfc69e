/*
 * Tests of the game's rules without running the game: star thresholds, saved progression and the
 * wallet, all read from and written to PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class RulesTests
{
	/// <summary>
	/// Clearing PlayerPrefs gives every test fresh progress and a fresh wallet; no game is started
	/// here.
	/// </summary>
	public RulesTests() => PlayerPrefs.DeleteAll();

	[Fact]
	public void StarsCountTheThresholdsTheScoreReaches()
	{
		Level level = Level.GetPackById(0)[0];
		Assert.IsType<FootballLevel>(level);
		// 199 and 200 place the first star threshold at 200; 599 already gives two stars.
		Assert.Equal(0, level.GetStarsForScore(199));
		Assert.Equal(1, level.GetStarsForScore(200));
		Assert.Equal(2, level.GetStarsForScore(599));
		Assert.Equal(3, level.GetStarsForScore(5000));
	}

	[Fact]
	public void ProgressionSavesScoreStarsAndUnlocks()
	{
		Assert.True(UserProgression.IsLevelUnlocked(0, 0));
		Assert.False(UserProgression.IsLevelUnlocked(1, 5));
		UserProgression.UnlockLevel(0, 5);
		UserProgression.SaveStarsForLevel(0, 5, 2);
		UserProgression.SaveScoreForLevel(0, 5, 450);
		Assert.True(UserProgression.IsLevelUnlocked(1, 5));
		Assert.Equal(2, UserProgression.GetStarsForLevel(1, 5));
		Assert.Equal(450, PlayerPrefs.GetInt("score_5"));
		Assert.Equal(0, UserProgression.GetStarsForLevel(1, 4));
	}

	[Fact]
	public void WalletKeepsBalancesAndRefusesNegativeAmounts()
	{
		UserWallet.AddMoneyToBalance(50);
		// Removing more than the balance drives it negative, while AbsoluteBalance keeps only the
		// 50 added.
		UserWallet.RemoveMoneyFromBalance(80);
		Assert.Equal(-30, UserWallet.CurrentBalance);
		Assert.Equal(50, UserWallet.AbsoluteBalance);

		// Negative amounts are ignored in both directions.
		UserWallet.AddMoneyToBalance(-10);
		UserWallet.RemoveMoneyFromBalance(-10);
		Assert.Equal(-30, UserWallet.CurrentBalance);
		Assert.Equal(50, UserWallet.AbsoluteBalance);

		// Setting the balance directly leaves AbsoluteBalance at 50.
		UserWallet.SetUserBalance(7);
		Assert.Equal(7, UserWallet.CurrentBalance);
		Assert.Equal(50, UserWallet.AbsoluteBalance);

		Assert.False(UserWallet.IsPurchased("ball"));
		// Whether an item is purchased is read from a PlayerPrefs int under the item's own key.
		PlayerPrefs.SetInt("ball", 1);
		Assert.True(UserWallet.IsPurchased("ball"));
	}
}
