// Stand-in of the Prime31 Play Games and Google billing plug-ins. Sign-in services are not rebuilt:
// each call logs what it was asked. Billing answers unpaid: nothing is ever bought.
using UnityEngine;

namespace Prime31 {
	public class PlayGameServices {
		public static void submitScore (string leaderboardId, long score, string scoreTag) {
			PlayerLoop.Log("score: " + score + " submitted to " + leaderboardId);
		}
		public static void showLeaderboard (string leaderboardId) {
			PlayerLoop.Log("play games: leaderboard " + leaderboardId + " shown");
		}
		public static void showAchievements () {
			PlayerLoop.Log("play games: achievements shown");
		}
		public static void unlockAchievement (string achievementId, bool showsCompletionNotification) {
			PlayerLoop.Log("play games: achievement " + achievementId + " unlocked");
		}
	}
}

public class GoogleIAB {
	public static void purchaseProduct (string sku) {
		PlayerLoop.Log("purchase: " + sku + " asked; unpaid, nothing bought");
	}
}
