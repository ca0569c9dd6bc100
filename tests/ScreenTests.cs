/*
 * Check the screens outside the levels: settings, store, Loading, world selection and the world
 * and level menus. Each test taps buttons from a fresh Play.Start, then reads the loaded scene,
 * PlayerPrefs, statics and the host's log. Unlock state comes from the PlayerPrefs key
 * TotalUnlockedLevs, which several tests set directly before loading a scene. The waits after each
 * load give the scene time to show its buttons before they are tapped.
 */
using UnityEngine;
using Xunit;

public class ScreenTests {
	[Fact]
	public void SettingsGoHomeShareAndToggleMute () {
		Play.Start();
		// mute toggles mute1 and switches the listener volume between 0 and 1.
		Play.Run("tap SettingsBtn", "wait 3", "tap mute");
		Assert.True(mute.mute1);
		Assert.Equal(0, AudioListener.volume);
		Play.Run("tap mute");
		Assert.False(mute.mute1);
		Assert.Equal(1, AudioListener.volume);
		Play.Run("tap mgames", "tap fb");
		Assert.True(Play.Logged("url: market://search?q=pub:"));
		// fb logs an Android share intent carrying the game's subject and store link.
		Assert.True(Play.Logged("intent: com.unity3d.player.UnityPlayer.currentActivity.startActivity android.content.Intent setAction(ACTION_SEND) setType(text/plain) putExtra(EXTRA_SUBJECT, Real Construction Truck Sim) putExtra(EXTRA_TEXT, https://play.google.com/store/apps/details?id=com.example.constructiontruck)"));
		Play.Run("tap home", "wait 0.1");
		Assert.Equal("Menu", Play.Scene);
		// Escape on settingsnew also returns to Menu.
		Play.Run("load settingsnew", "key Escape", "wait 0.1");
		Assert.Equal("Menu", Play.Scene);
	}

	[Fact]
	public void StoreLocksAskToBuyAndStayUnpaid () {
		Play.Start();
		// Tapping the three locks asks for the first three SKUs. Nothing is paid, so the no-ads
		// and truck2 flags stay "false" and one level stays unlocked.
		Play.Run("tap help", "wait 3", "tap lock1", "tap lock2", "tap lock3", "tap mgames");
		for (int i = 0; i < 3; i++) Assert.True(Play.Logged("purchase: " + InAppPurchaseManager.allSkus[i] + " asked; unpaid"));
		Assert.Equal("false", PlayerPrefs.GetString(GameEnums.NoAdsDone));
		Assert.Equal("false", PlayerPrefs.GetString(GameEnums.Truck2unlocked));
		Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs));
		Assert.True(Play.Logged("url: market://search?q=pub:"));
		Play.Run("tap home", "wait 0.1");
		Assert.Equal("Menu", Play.Scene);
	}

	[Fact]
	public void LoadingLoadsTheNamedLevel () {
		Play.Start();
		// Loading opens whichever scene Loading.levelName names.
		Loading.levelName = "world1";
		Play.Run("load Loading", "wait 0.1");
		Assert.Equal("world1", Play.Scene);
	}

	[Fact]
	public void WorldSelectionOpensWorldsByUnlockedLevels () {
		Play.Start();
		// With 5 levels unlocked, world2 and world3 stay locked and lock2 shows. With 10, world2
		// opens but world3 does not, and with 11, world3 opens as well.
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 5);
		Play.Run("load world", "wait 3.5", "tap world2", "tap world3", "wait 0.1");
		Assert.Equal("world", Play.Scene);
		Assert.NotNull(GameObject.Find("lock2"));
		// In this scene mgames opens the store search; in world2, mgames instead returns to the
		// world scene.
		Play.Run("tap mgames");
		Assert.True(Play.Logged("url: market://search?q=pub:"));
		Play.Run("tap world1", "wait 0.1");
		Assert.Equal("world1", Play.Scene);

		PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 10);
		Play.Run("load world", "wait 3.5", "tap world3", "wait 0.1");
		Assert.Null(GameObject.Find("lock2"));
		Assert.NotNull(GameObject.Find("lock3"));
		Play.Run("tap world2", "wait 0.1");
		Assert.Equal("world2", Play.Scene);

		PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 11);
		Play.Run("load world", "wait 3.5");
		Assert.Null(GameObject.Find("lock3"));
		Play.Run("tap world3", "wait 0.1");
		Assert.Equal("world3", Play.Scene);
		Play.Run("load world", "wait 3.5", "tap home", "wait 0.1");
		Assert.Equal("Menu", Play.Scene);
	}

	[Fact]
	public void World2GatesItsLevelsPagesAndShowsUnlockedTextures () {
		Play.Start();
		// With 3 levels unlocked, levels 2 and 3 show unlocked textures and level 4 shows blank.
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 3);
		Play.Run("load world2", "wait 2.5");
		Assert.Equal("levelUnlocked2", Play.Gui("level2").texture.name);
		Assert.Equal("levelUnlocked3", Play.Gui("level3").texture.name);
		Assert.Equal("blank", Play.Gui("level4").texture.name);
		// Rightarrow pages to the second set and hides level1. Clicking level1's old rect, or
		// tapping the locked level4, keeps world2 loaded.
		Play.Run("tap Rightarrow");
		Assert.Null(GameObject.Find("level1"));
		Assert.NotNull(GameObject.Find("lock4"));
		Vector2 hidden = Play.Gui("level1").GetScreenRect().center;
		Play.Run(System.FormattableString.Invariant($"click {hidden.x} {hidden.y}"), "wait 0.1");
		Assert.Equal("world2", Play.Scene);
		Play.Run("tap level4", "wait 0.1");
		Assert.Equal("world2", Play.Scene);
		Play.Run("tap Leftarrow");
		Assert.NotNull(GameObject.Find("level1"));
		Assert.Null(GameObject.Find("level4"));
		// World2's level3 button opens level8 by way of Loading.
		Play.Run("tap level3", "wait 0.1");
		Assert.Equal("level8", Play.Scene);
		Assert.True(Play.Logged("scene: Loading"));

		Play.Run("load world2", "wait 2.5", "tap mgames", "wait 0.1");
		Assert.Equal("world", Play.Scene);
		Play.Run("load world2", "wait 2.5", "tap home", "wait 0.1");
		Assert.Equal("Menu", Play.Scene);
	}

	[Fact]
	public void LevelsMenuOpensALevelOnceItIsUnlocked () {
		Play.Start();
		// With the default single unlocked level, LEVEL 2 is ignored and LEVEL 1 loads level1.
		// After unlocking 2, LEVEL 3 is still ignored and LEVEL 2 loads.
		Play.Run("load world1", "wait 0.1", "button LEVEL 2", "wait 0.1");
		Assert.Equal("world1", Play.Scene);
		Play.Run("button LEVEL 1", "wait 0.1");
		Assert.Equal("level1", Play.Scene);
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 2);
		Play.Run("load world1", "wait 0.1", "button LEVEL 3", "button LEVEL 2", "wait 0.1");
		Assert.Equal("level2", Play.Scene);
	}
}
