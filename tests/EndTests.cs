/*
 * Tests the end-of-level scenes: level complete, level failed and game won. Each test begins with
 * Play.Start, then either starts a level with Play.StartLevel or sets the static
 * JControlledCar.currentlevel and timeseconds before loading an end scene. It drives the scene
 * with Play.Run commands such as collide, enter, wait, tap, load and key. It then checks
 * PlayerPrefs, the lines in PlayerLoop's log, GUI alphas, the end scripts' static scores and
 * Play.Scene.
 */
using UnityEngine;
using Xunit;

public class EndTests {
	[Fact]
	public void LevelCompleteScoresUnlocksAndLeadsOn () {
		Play.Start();
		Play.StartLevel(1);
		Play.Run("collide Destination", "wait 3");
		// The level-one bonus of 1200 plus the 5000 of a three-star rating makes 6200, the same
		// total the leaderboard line below expects.
		Assert.Equal(1200 + 5000, PlayerPrefs.GetInt(GameEnums.Score));
		Assert.Equal(2, PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs));
		Assert.True(Play.Logged("score: 6200 submitted to " + GSConfig.LeaderBoardID));
		Assert.True(Play.Logged("audio: Sound_Star3 plays"));
		Assert.True(Play.Logged("play games: achievement ACHIEVEMENT_LEVEL1 unlocked"));
		// After the 3 s wait, all three star textures are fully opaque.
		foreach (string star in new[] { "1star", "2star", "3star" }) Assert.Equal(1, Play.Gui(star).color.a);
		Play.Run("tap mgames", "tap InviteFb", "tap google");
		Assert.True(Play.Logged("url: market://search?q=pub:"));
		Assert.True(Play.Logged("intent: com.unity3d.player.UnityPlayer.currentActivity.startActivity android.content.Intent setAction(ACTION_SEND)"));
		Assert.True(Play.Logged("play games: leaderboard " + GSConfig.LeaderBoardID));

		Play.Run("tap nextlevel", "wait 0.1");
		Assert.Equal("level2", Play.Scene);
		// Going on from level 1 loads level2 through the Loading scene, with truck1 selected.
		Assert.Equal("truck1", selectedBikeData.selectedbike);
		Assert.True(Play.Logged("scene: Loading"));
		Play.Run("load levelcomplete", "wait 3", "tap retry", "wait 0.1");
		Assert.Equal("level2", Play.Scene);
		Play.Run("load levelcomplete", "wait 3", "tap home", "wait 0.1");
		Assert.Equal("Menu", Play.Scene);
		Play.Run("load levelcomplete", "key Escape", "wait 0.1");
		Assert.Equal("Menu", Play.Scene);
	}

	[Fact]
	public void EachLevelAddsItsBonusAndOddLevelsFromThreeUnlockATruck () {
		// The bonus is indexed by level, so entry 0 goes unused.
		int[] bonus = { 0, 1200, 1400, 1800, 2000, 2000, 2000, 2000, 2000, 2500, 2500 };
		string[] trucks = { GameEnums.Truck2unlocked, GameEnums.Truck3unlocked, GameEnums.Truck4unlocked, GameEnums.Truck5unlocked };
		for (int level = 1; level <= 10; level++) {
			Play.Start();
			JControlledCar.currentlevel = level;
			JControlledCar.timeseconds = 300;
			Play.Run("load levelcomplete");
			// With timeseconds at 300 the rating is the lowest, 1000. Level 5, for example,
			// expects 2000 + 1000 = 3000.
			Assert.Equal(bonus[level] + 1000, PlayerPrefs.GetInt(GameEnums.Score));
			// Truck t + 2 unlocks once the level exceeds 2 + 2t, and the unlocks add up. At level
			// 6, trucks 2 and 3 read true and trucks 4 and 5 read false.
			for (int t = 0; t < 4; t++) Assert.Equal(level > 2 + 2 * t ? "true" : "false", PlayerPrefs.GetString(trucks[t]));
		}
	}

	[Theory]
	[InlineData("levelcomplete", 149, 5000)]
	[InlineData("levelcomplete", 150, 3000)]
	[InlineData("levelcomplete", 250, 1000)]
	[InlineData("Gamewin", 149, 5000)]
	[InlineData("Gamewin", 150, 3000)]
	[InlineData("Gamewin", 250, 1000)]
	public void StarRatingByTheSecondsOnTheTimer (string scene, int seconds, int score) {
		Play.Start();
		JControlledCar.currentlevel = 10;
		// The timer holds the seconds negated. 149 s rates 5000, while 150 s and 250 s rate 3000
		// and 1000.
		JControlledCar.timeseconds = -seconds;
		Play.Run("load " + scene);
		Assert.Equal(score, scene == "Gamewin" ? gameWinNSR.levelscore : Levelcomplete.levelscore);
		// Integer division picks the sound: 5000 gives Sound_Star3, 3000 gives Sound_Star2, 1000
		// gives Sound_Star1.
		if (scene == "levelcomplete") Assert.True(Play.Logged("audio: Sound_Star" + (score / 2000 + 1) + " plays"));
		else {
			// On Gamewin, the 2star object exists only above 1000 and the 3star object only above
			// 3000.
			Assert.Equal(score > 1000, GameObject.Find("2star") != null);
			Assert.Equal(score > 3000, GameObject.Find("3star") != null);
		}
	}

	[Fact]
	public void LevelFailedGoesHomeOrReplaysTheSameLevel () {
		Play.Start();
		Play.StartLevel(2);
		// A failed level 2 replays through the Loading scene back into level2.
		Play.Run("collide obstacle", "wait 2", "tap mgames", "tap replay", "wait 0.1");
		Assert.True(Play.Logged("url: market://search?q=pub:"));
		Assert.Equal("level2", Play.Scene);
		Assert.True(Play.Logged("scene: Loading"));
		Play.Run("load levelfail", "wait 2", "tap home", "wait 0.1");
		Assert.Equal("Menu", Play.Scene);
	}

	[Fact]
	public void GameWonScoresAndOffersItsButtons () {
		Play.Start();
		Play.StartLevel(10);
		Play.Run("collide Destination", "wait 3");
		Assert.Equal("Gamewin", Play.Scene);
		// Rated by the seconds taken, not those left: a quick finish earns three stars.
		Assert.Equal(5000, PlayerPrefs.GetInt(GameEnums.Score));
		Assert.Equal(11, PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs));
		Play.Run("tap completetext", "tap completetext", "tap lBorad", "tap Achievements", "tap mgames", "tap InviteFb");
		// Two taps on completetext log only one market details URL.
		Assert.Single(PlayerLoop.lines.FindAll(l => l.StartsWith("url: market://details")));
		Assert.True(Play.Logged("play games: leaderboard " + GSConfig.LeaderBoardID));
		Assert.True(Play.Logged("play games: achievements shown"));
		Assert.True(Play.Logged("url: market://search?q=pub:"));
		Assert.True(gameWinNSR.inviteOneTimeGw);

		Play.Run("tap retry", "wait 0.1");
		Assert.Equal("level10", Play.Scene);
		// The level played before does not count as started here: its start button comes back.
		Play.Run("enter Cube1", "wait 3.1");
		Assert.NotNull(GameObject.Find("start"));
		Play.Run("load Gamewin", "wait 3", "tap home", "wait 0.1");
		Assert.Equal("Menu", Play.Scene);
		// Level 4 is set as the one just played, so nextlevel leads to level5 with truck3
		// selected.
		JControlledCar.currentlevel = 4;
		Play.Run("load Gamewin", "wait 3", "tap nextlevel", "wait 0.1");
		Assert.Equal("level5", Play.Scene);
		Assert.Equal("truck3", selectedBikeData.selectedbike);
	}
}
