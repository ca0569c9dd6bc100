using UnityEngine;

/// <summary>
/// The game's Play Games settings. The ids are placeholders for the ones the Play Console gives.
/// </summary>
public class GSConfig {
	public static string LeaderBoardID = "LEADERBOARD_ID";
	/// <summary>
	/// One achievement a level, in level order.
	/// </summary>
	public static string[] AchievementIDs = { "ACHIEVEMENT_LEVEL1", "ACHIEVEMENT_LEVEL2", "ACHIEVEMENT_LEVEL3", "ACHIEVEMENT_LEVEL4", "ACHIEVEMENT_LEVEL5",
		"ACHIEVEMENT_LEVEL6", "ACHIEVEMENT_LEVEL7", "ACHIEVEMENT_LEVEL8", "ACHIEVEMENT_LEVEL9", "ACHIEVEMENT_LEVEL10" };

	/// <summary>
	/// Unlocks the achievement of each level completed so far: the stored unlock count less the
	/// first level, which is always open.
	/// </summary>
	public static void CheckAchievments () {
		int completed = PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) - 1;
		for (int i = 0; i < completed && i < AchievementIDs.Length; i++) {
			Prime31.PlayGameServices.unlockAchievement(AchievementIDs[i], false);
		}
	}

	public static void ShowAchievements () {
		Prime31.PlayGameServices.showAchievements();
	}

	public static void ShowLeaderBoard () {
		Prime31.PlayGameServices.showLeaderboard(LeaderBoardID);
	}
}
