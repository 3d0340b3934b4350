/*
 * Checks the game-over scene. Each test sets PropertiesClass and PlayerPrefs, opens the scene with
 * gameOver, and then uses run to click or let time pass. It then reads texts, shown objects,
 * stored preferences and the log. saveScore puts a leaderboard entry for a given player, and the
 * leaderboard tests wait 0.1 seconds before they check it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameOverTests : Support {
	/// <summary>
	/// The results are set before load, so the scene finds them when it starts.
	/// </summary>
	void gameOver(int score, int bullets, string reason) {
		PropertiesClass.score = score;
		PropertiesClass.bullets = bullets;
		PropertiesClass.gameOverReason = reason;
		load("GameOver");
	}

	/// <summary>
	/// App42Integration.saveScore takes only the score, so the player comes from FB.UserId and the
	/// name comes from fb_name; both are set first.
	/// </summary>
	static void saveScore(string id, string name, int score) {
		FB.UserId = id;
		PlayerPrefs.SetString("fb_name", name);
		App42Integration.saveScore(score);
	}

	[Fact]
	public void AwardsCountTheTotalAndANewBestCappedInStore() {
		PlayerPrefs.SetInt("currency_awards", 4);
		gameOver(4500, 20, PropertiesClass.DOVE_HIT);
		// The bullet bonus is 20 bullets × 5 = 100, so 4500 + 100 = 4600.
		Assert.Equal("4600", text("TotalScore"));
		Assert.Equal("20 X 5 ", text("BulletBonus"));
		// Three awards is one more than with no new best, and 4 stored + 3 = 7 is held at 5.
		Assert.Equal("+3", text("Awards"));
		Assert.Equal("5", text("TotalAwards"));
		Assert.Equal(5, PlayerPrefs.GetInt("currency_awards"));
		Assert.Equal(4600, PlayerPrefs.GetInt("Score"));
		Assert.True(shown("HighScoreImage"));
		Assert.StartsWith("Hint", find("Hint").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void NoBestMeansNoExtraAward() {
		// A stored best of 5000 beats 4600, so neither the high-score image nor the extra award
		// comes.
		PlayerPrefs.SetInt("Score", 5000);
		gameOver(4500, 20, PropertiesClass.TANK_BLAST);
		Assert.Equal("+2", text("Awards"));
		Assert.Equal(2, PlayerPrefs.GetInt("currency_awards"));
		Assert.False(shown("HighScoreImage"));
	}

	[Theory]
	[InlineData("doveHit", "DoveImage")]
	[InlineData("bulletsOver", "BulletsImage")]
	[InlineData("tankBlast", "BlastImage")]
	public void TheImageTellsTheReason(string reason, string image) {
		gameOver(0, 0, reason);
		foreach (string each in new[] { "DoveImage", "BulletsImage", "BlastImage" }) {
			Assert.Equal(each == image, shown(each));
		}
	}

	[Theory]
	[InlineData("Home", "LandingPage")]
	[InlineData("Restart", "GamePlay")]
	public void LeavingShowsTheInterstitial(string button, string scene) {
		gameOver(0, 0, PropertiesClass.TANK_BLAST);
		run("click " + button);
		Assert.Equal(scene, Engine.scene);
		Assert.Contains("Ads: show interstitial", log.ToString());
	}

	[Fact]
	public void LeaderboardShowsTheFiveBestHighestFirstAndMyBest() {
		for (int i = 1; i <= 6; i++) {
			saveScore("id" + i, "player" + i, i * 100);
		}
		// This is the same id again, with a new name and a lower score. The board is expected to
		// show the new name with the old best of 200.
		saveScore("id2", "renamed", 50);
		FB.UserId = "";
		// With no user id, MyScore is expected to come from this local best, and Connect stays
		// shown.
		PlayerPrefs.SetInt("Score", 900);
		gameOver(0, 0, PropertiesClass.TANK_BLAST);
		run("wait 0.1");
		Assert.True(shown("ScoreList"));
		Assert.Equal("", text("Loading"));
		Assert.Equal(new[] { "player6", "player5", "player4", "player3", "renamed" }, Enumerable.Range(1, 5).Select(i => text("Name" + i)));
		Assert.Equal(new[] { "600", "500", "400", "300", "200" }, Enumerable.Range(1, 5).Select(i => text("Score" + i)));
		Assert.Equal("Me :900", text("MyScore"));
		Assert.Equal("TopScores", find("LeaderBoardTitle").GetComponent<Image>().sprite.name);
		Assert.True(shown("Connect"));
	}

	[Fact]
	public void LeaderboardWithNoScoresShowsTheError() {
		gameOver(0, 0, PropertiesClass.TANK_BLAST);
		run("wait 0.1");
		Assert.Equal("Please check your internet connection", text("Loading"));
		Assert.False(shown("ScoreList"));
	}

	[Fact]
	public void ConnectLogsInLinksTheAccountAndShowsMyScore() {
		gameOver(700, 0, PropertiesClass.TANK_BLAST);
		run("click Connect", "wait 0.1");
		Assert.NotEqual("", FB.UserId);
		Assert.Equal(FB.UserId, PlayerPrefs.GetString(PropertiesClass.FB_USER_ID));
		Assert.Equal(FB.UserName, PlayerPrefs.GetString("fb_name"));
		// The \r is stripped so the check also holds where lines end in \r\n.
		Assert.Contains("success\n" + FB.UserId, log.ToString().Replace("\r", ""));
		Assert.False(shown("Connect"));
		Assert.Equal(FB.UserName, text("Name1"));
		Assert.Equal("700", text("Score1"));
		Assert.True(shown("ScoreList"));
		Assert.Equal("", text("Loading"));
		// Reloading keeps Connect hidden, so the link outlives the scene.
		load("GameOver");
		Assert.False(shown("Connect"));
	}

	[Fact]
	public void GameOverWhileLoggedInSavesTheBestScore() {
		FB.Login("", r => { });
		PlayerPrefs.SetString("fb_name", "me");
		PlayerPrefs.SetInt("Score", 800);
		// 300 is below the stored 800, and 800 is what the board shows: the best score is saved,
		// not this one.
		gameOver(300, 0, PropertiesClass.TANK_BLAST);
		run("wait 0.1");
		Assert.Equal("me", text("Name1"));
		Assert.Equal("800", text("Score1"));
	}

	[Fact]
	public void ShareLogsInPostsAndAddsTheRewardPacks() {
		PlayerPrefs.SetInt("bullet_pack", 1);
		gameOver(1234, 0, PropertiesClass.TANK_BLAST);
		run("click Share");
		Assert.True(FB.IsLoggedIn);
		Assert.Contains("Facebook feed of " + FB.UserName + ": I scored 1234", log.ToString());
		Assert.Equal(3, PlayerPrefs.GetInt("bullet_pack"));
	}

	[Fact]
	public void FriendsHighScoresComeFromLinkedAccounts() {
		saveScore("stranger", "stranger", 900);
		FB.Login("", r => { });
		App42Integration.getFriendsHighScores();
		// Before the account is linked, the fetch ends with the error flag set.
		Assert.True(PropertiesClass.APP42_DATA_READY && PropertiesClass.CONNECTION_ERROR);
		App42Integration.connectFacebook(FB.UserId, FB.AccessToken);
		App42Integration.saveScore(300);
		App42Integration.saveScore(500);
		App42Integration.getFriendsHighScores();
		// The stranger is not a friend, and only the better of 300 and 500 is kept.
		RankerProfile me = Assert.Single(App42Constants.friendsHighScores);
		Assert.Equal(FB.UserId, me.id);
		Assert.Equal(FB.UserName, me.name);
		Assert.Equal(500, me.score);
	}
}
