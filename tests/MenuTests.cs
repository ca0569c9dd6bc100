using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void FirstRunWritesDefaultsAndPlayGoesThroughLoadingToTruckSelection () {
		Play.Start();
		Play.Run("wait 3");
		Assert.Equal(0, PlayerPrefs.GetInt(GameEnums.Score));
		Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs));
		foreach (string key in new[] { "bike1data", "bike2data", "bike3data", "bike4data", "noadsdata", "gplus" }) {
			Assert.Equal("false", PlayerPrefs.GetString(key));
		}
		Play.Run("tap PlayBtn", "wait 1");
		Assert.True(Play.Logged("scene: Loading"));
		Assert.Equal("TruckSelection", Play.Scene);
	}
}
