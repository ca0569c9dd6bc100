/*
 * Check the Menu scene from a fresh Play.Start: the defaults written on first run, where each
 * button leads, the escape dialog, and the ranges and timing of the decorative animations. The
 * host logs scene loads, opened URLs and Play Games calls into PlayerLoop.lines, which Play.Logged
 * searches.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void FirstRunWritesDefaultsAndPlayGoesThroughLoadingToTruckSelection () {
		Play.Start();
		// Three seconds after start, the first-run defaults are saved: score 0, one unlocked
		// level, and each listed string key set to "false".
		Play.Run("wait 3");
		Assert.Equal(0, PlayerPrefs.GetInt(GameEnums.Score));
		Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs));
		foreach (string key in new[] { "bike1data", "bike2data", "bike3data", "bike4data", "noadsdata", "gplus" }) {
			Assert.Equal("false", PlayerPrefs.GetString(key));
		}
		// PlayBtn loads Loading first, which opens TruckSelection within a second.
		Play.Run("tap PlayBtn", "wait 1");
		Assert.True(Play.Logged("scene: Loading"));
		Assert.Equal("TruckSelection", Play.Scene);
	}

	[Fact]
	public void ButtonsOpenTheirScenesAndServicesAndEscapeAsksBeforeQuitting () {
		Play.Start();
		Play.Run("wait 3", "tap mgames", "tap lBoard", "tap Achivements");
		Assert.True(Play.Logged("url: market://search?q=pub:"));
		Assert.True(Play.Logged("play games: leaderboard " + GSConfig.LeaderBoardID));
		Assert.True(Play.Logged("play games: achievements shown"));
		Play.Run("tap SettingsBtn", "wait 1");
		Assert.Equal("settingsnew", Play.Scene);
		Play.Run("load Menu", "wait 3", "tap help", "wait 1");
		Assert.Equal("Store", Play.Scene);

		// Escape slides ExitPageObj to x 0. No moves it back to -1700 without quitting, and Yes
		// quits.
		Play.Run("load Menu", "wait 3", "key Escape");
		Assert.Equal(0, Play.Find("ExitPageObj").transform.localPosition.x);
		Play.Run("tap No");
		Assert.Equal(-1700, Play.Find("ExitPageObj").transform.localPosition.x);
		Assert.False(PlayerLoop.quit);
		Play.Run("key Escape", "tap Yes");
		Assert.True(PlayerLoop.quit);
	}

	[Fact]
	public void DecorationsPulseTheIconMoveTheSparksAndCycleTheSprites () {
		Play.Start();
		float smallest = 1, largest = 0, left = 10, right = -10;
		// 200 samples taken 0.02 seconds apart cover 4 seconds. Over that span the icon's scale
		// ranges from 0.7 to 1, and the spark's x ranges from 0.82 to 3.13 around 2.
		for (int i = 0; i < 200; i++) {
			Play.Run("wait 0.02");
			float scale = Play.Find("MGIcon").transform.localScale.x;
			smallest = Mathf.Min(smallest, scale);
			largest = Mathf.Max(largest, scale);
			float x = Play.Find("type3Spark1").transform.position.x;
			left = Mathf.Min(left, x);
			right = Mathf.Max(right, x);
		}
		Assert.Equal(0.7f, smallest, 2);
		Assert.Equal(1f, largest, 2);
		Assert.Equal(2 - 1.18f, left, 2);
		Assert.Equal(2 + 1.13f, right, 2);

		// Restarting resets the sprite cycle. Sampled every half second from 0.1, the sprite name
		// after its first six characters runs 1, 2, 3, 4, 0, 1, 2, so five sprites repeat.
		Play.Start();
		string seen = "";
		Play.Run("wait 0.1");
		for (int i = 0; i < 7; i++) {
			Play.Run("wait 0.5");
			seen += Play.Find("type4Script").GetComponent<SpriteRenderer>().sprite.name.Substring(6);
		}
		Assert.Equal("1234012", seen);
	}
}
