// Stand-in of the ad plug-ins. Ad services are not rebuilt: mee is set only by an ads object in the
// scene (the host puts none), and each call logs what it was asked.
using UnityEngine;

namespace Med {
	class Declared { }
}

public class gameConfigs : MonoBehaviour {
	public const int MENU_page = 0, INGAME_page = 1, LEVELCOMPLETE_page = 2, LEVELFAIL_page = 3;
	public static gameConfigs mee;

	void Awake () {
		mee = this;
	}

	public void runActions (int page, int place) {
		PlayerLoop.Log("ads: actions of page " + page + " at " + place);
	}
}

public class PlusButtonsAPIExample : MonoBehaviour {
	public static PlusButtonsAPIExample mee;

	void Awake () {
		mee = this;
	}

	public void ShoweButtons () {
		PlayerLoop.Log("ads: plus buttons shown");
	}

	public void HideButtons () {
		PlayerLoop.Log("ads: plus buttons hidden");
	}
}
