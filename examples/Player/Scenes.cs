// The host's scenes: the named objects each script looks up, with the fields the editor would set,
// and the Resources the scripts load. GUITextures get a blank texture, an authored inset of 160×80
// unless a script needs more, localScale (0,0,1), and a place of their own on a grid of the screen
// (backgrounds behind, at z 0), so that no two buttons of one screen overlap before they move.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// The next free grid place for a Gui with no coordinates; each screen with grid buttons sets
	/// it back to 0.
	/// </summary>
	static int slot;

	public static void Register () {
		Dictionary<string, System.Action> scenes = PlayerLoop.scenes;
		// Clearing first means a repeated Start keeps no builder from an earlier registration.
		scenes.Clear();
		scenes["Menu"] = Menu;
		scenes["Loading"] = () => Obj("Loading").AddComponent<Loading>();
		scenes["TruckSelection"] = TruckSelection;
		scenes["settingsnew"] = Settings;
		scenes["Store"] = Store;
		scenes["world"] = World;
		scenes["world1"] = () => Obj("levels").AddComponent<levels>();
		scenes["world2"] = World2;
		scenes["world3"] = () => { };
		// level1 to level10 share one builder.
		for (int n = 1; n <= 10; n++) scenes["level" + n] = Level;
		scenes["levelcomplete"] = LevelComplete;
		scenes["levelfail"] = LevelFail;
		scenes["Gamewin"] = GameWin;
		// Assets registers the prefabs, textures and font under the names the scripts load.
		PlayerLoop.Build(Assets);
	}

	static void Assets () {
		// Registers five truck prefabs, truck1 to truck5.
		for (int n = 1; n <= 5; n++) PlayerLoop.Register("truck" + n, Truck("truck" + n));
		foreach (string name in new[] { "startBtn", "levelUnlocked2", "levelUnlocked3", "levelUnlocked4", "levelUnlocked5" }) {
			PlayerLoop.Register(name, Blank(name));
		}
		Font font = new Font();
		font.name = "ALLSTAR4_2";
		PlayerLoop.Register(font.name, font);
	}

	/// <summary>A truck prefab: a frozen body, the car with four wheels, and its parts.</summary>
	static GameObject Truck (string name) {
		GameObject root = Obj(name);
		// The body is kinematic, so the truck stays where it was put.
		root.AddComponent<Rigidbody>().isKinematic = true;
		JControlledCar car = root.AddComponent<JControlledCar>();
		car.camsymbol = Blank("camsymbol");
		car.startBtn = Blank("startBtn");
		car.wheels = new WheelData[4];
		for (int i = 0; i < 4; i++) {
			car.wheels[i] = new WheelData();
			car.wheels[i].axle = i < 2 ? JWheelType.Front : JWheelType.Back;
			// Wheels 0 and 1 are front and 2 and 3 back; even wheels sit at x -1 and odd at 1, so
			// wheel 0 is at (-1,0,2) and wheel 3 at (1,0,-2).
			car.wheels[i].col = Child(Obj("wheel" + i, i % 2 == 0 ? -1 : 1, 0, i < 2 ? 2 : -2), root).AddComponent<WheelCollider>();
		}
		Child(Obj("truck"), root);
		Child(Obj("Driverposition", -0.5f, 2.5f, 1), root);
		Child(Obj("TruckLights"), root);
		// The needle's display reads this car.
		Child(Obj("needle"), root).AddComponent<JDisplayDrive>().car = car;
		return root;
	}

	static void Menu () {
		slot = 0;
		// Explicit coordinates take no grid place, so Title gets slot 0 with a larger inset of
		// 760×80148… of 760×148.
		Gui("MenuBg", 0, 0, 0);
		// The exit panel starts far off screen at x -1700.
		GameObject exit = Obj("ExitPageObj", -1700, 0, 0);
		Gui("Title", 760, 148);
		Guis("carText", "PlayBtn", "SettingsBtn", "mgames", "help", "lBoard", "Achivements", "Google");
		menu screen = Obj("menu").AddComponent<menu>();
		screen.ExitPageObj = exit;
		foreach (string answer in new[] { "Yes", "No" }) {
			// Parenting keeps localPosition, so "Yes" at (0.4,0.5,2) under the panel sits at x
			// -1699.6 until the panel moves; each answer passes its own name to the menu's
			// ButtonActions.
			Child(Gui(answer, answer == "Yes" ? 0.4f : 0.55f, 0.5f, 2), exit).gameObject.AddComponent<ExitButton>().screen = screen;
		}
		type3Script icon = Obj("type3Script", 2, 1, 0).AddComponent<type3Script>();
		icon.MGIcon = Obj("MGIcon", 2, 1, 0);
		icon.type3Spark1 = Obj("type3Spark1", 2, 1, 0);
		icon.type3Spark2 = Obj("type3Spark2", 2, 1, 0);
		GameObject sprites = Obj("type4Script");
		sprites.AddComponent<SpriteRenderer>();
		type4Script cycle = sprites.AddComponent<type4Script>();
		cycle.type4SpirteList = new Sprite[5];
		// Five sprites named sprite0 to sprite4 for the cycling script.
		for (int i = 0; i < 5; i++) {
			cycle.type4SpirteList[i] = new Sprite();
			cycle.type4SpirteList[i].name = "sprite" + i;
		}
	}

	static void TruckSelection () {
		GameObject truck = Obj("truck");
		GameObject camera = Obj("Main Camera", 0, 5, -10);
		camera.AddComponent<Camera>();
		smooth follow = camera.AddComponent<smooth>();
		follow.player = truck.transform;
		// The font comes from the one that Assets registered under this name.
		follow.myFont = (Font)Resources.Load("ALLSTAR4_2");
	}

	static void Settings () {
		slot = 0;
		Backs("BG", "innerbox", "vehicle", "board", "lvltext", "copyright");
		Guis("settingsTitle", "home", "mgames", "fb", "gplus", "setting", "google", "lBorad", "Achievements");
		// mute takes the tenth grid place, after nine buttons.
		Gui("mute").gameObject.AddComponent<mute>();
		Obj("settingsnew").AddComponent<settingsnew>();
	}

	static void Store () {
		slot = 0;
		Backs("BG", "innerbox", "completetext", "title", "lvltext", "leveltext", "facebook");
		Guis("Noads", "trucks", "levels", "lock1", "lock2", "lock3", "home", "mgames", "lBorad", "google", "Achievements");
		Obj("Store").AddComponent<Store>();
	}

	static void World () {
		slot = 0;
		Backs("BG", "innerbox", "completetext", "title", "lvltext", "leveltext", "facebook");
		Guis("world1", "world2", "world3", "lock2", "lock3", "home", "mgames", "lBorad", "google", "Achievements");
		Obj("worldselection").AddComponent<worldselection>();
	}

	static void World2 () {
		slot = 0;
		Backs("BG", "innerbox", "completetext", "title", "lvltext", "leveltext", "facebook");
		// Thirteen buttons fill two rows of six and a single place in the third.
		Guis("level1", "level2", "level3", "level4", "level5", "lock2", "lock3", "lock4", "lock5", "mgames", "lBorad", "google", "Achievements");
		Gui("home", 0.3f, 0.5f, 1);
		Gui("Leftarrow", 0.01f, 0.5f, 1);
		Gui("Rightarrow", 0.93f, 0.5f, 1);
		Obj("world2").AddComponent<world2>();
	}

	static void Level () {
		slot = 0;
		GameObject camera = Obj("Main Camera", 0, 10, -20);
		camera.AddComponent<Camera>();
		camera.AddComponent<newsmoothfollow>();
		multitouch pedals = camera.AddComponent<multitouch>();
		camera.AddComponent<steerworking>().wheelTexture = Blank("wheel");
		Obj("camview1", 0, 15, -25);
		Obj("Playerpos", 10, 0, 5);
		Gui("driver", 0, 0, 0);
		GameObject controls = Obj("NewPlayareabtns");
		// The pedals and gear are children of one control object and are also kept on the
		// multitouch script.
		pedals.GDrivee = Child(Gui("drive", 0.88f, 0.12f, 1), controls);
		pedals.Gbrake = Child(Gui("brake", 0.76f, 0.12f, 1), controls);
		GUITexture gear = Child(Gui("gear", 0.64f, 0.2f, 1), controls);
		gear.gameObject.AddComponent<swipe>().gear = gear;
		Gui("pause");
		// The pause panel and its buttons all sit at the origin, so its children overlap it; of
		// them, only mute gets its own script.
		GUITexture pause = Gui("pausescreen", 0, 0, 0);
		pause.gameObject.AddComponent<pausescreen>();
		foreach (string name in new[] { "pauseText", "retry", "home", "mute", "mgames", "close" }) {
			GUITexture button = Child(Gui(name, 0, 0, 1), pause.gameObject);
			if (name == "mute") button.gameObject.AddComponent<mute>();
		}
		foreach (string name in new[] { "arw01ToBeHide", "arw01ToBeHide2", "arw01ToBeHide3" }) Obj(name);
		Guis("helpPop", "instructionsPG", "timerBG", "popups", "start");
		foreach (string name in new[] { "Destination", "obstacle", "Cube1", "Cube2", "Cube3", "trigger7", "trigger8", "trigger9", "Pickup" }) {
			Obj(name).AddComponent<Collider>();
		}
		// The tag is set by name because the loop above does not keep the objects it builds.
		GameObject.Find("obstacle").tag = "obstacle";
	}

	static void LevelComplete () {
		slot = 0;
		Backs("BG", "innerbox", "title", "lvltext", "leveltext", "board", "1star", "2star", "3star");
		Guis("lBorad", "google", "Achievements", "home", "retry", "mgames", "nextlevel", "InviteFb");
		Gui("fb", 0.85f, 0.85f, 1);
		Levelcomplete screen = Obj("Levelcomplete").AddComponent<Levelcomplete>();
		// Each star sound is an object with an AudioSource.
		screen.Sound_Star1 = Sound("Sound_Star1");
		screen.Sound_Star2 = Sound("Sound_Star2");
		screen.Sound_Star3 = Sound("Sound_Star3");
	}

	static void LevelFail () {
		slot = 0;
		Backs("BG", "innerbox", "completetext", "lvltext", "leveltext", "title", "board");
		Guis("home", "replay", "mgames", "facebook", "lBorad", "google", "Achievements");
		Obj("levelfail").AddComponent<levelfail>();
	}

	static void GameWin () {
		slot = 0;
		Backs("BG", "innerbox", "title", "lvltext", "leveltext", "board", "1star", "2star", "3star");
		Guis("lBorad", "google", "Achievements", "completetext", "home", "retry", "mgames", "nextlevel", "InviteFb");
		Gui("fb", 0.85f, 0.85f, 1);
		Obj("gameWinNSR").AddComponent<gameWinNSR>();
	}

	static GameObject Sound (string name) {
		GameObject g = Obj(name);
		g.AddComponent<AudioSource>();
		return g;
	}

	static GameObject Obj (string name, float x = 0, float y = 0, float z = 0) {
		GameObject g = new GameObject(name);
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static GameObject Child (GameObject child, GameObject parent) {
		// The local position is kept, so the child's position becomes relative to its parent.
		child.transform.parent = parent.transform;
		return child;
	}

	static GUITexture Child (GUITexture child, GameObject parent) {
		Child(child.gameObject, parent);
		return child;
	}

	static Texture2D Blank (string name) {
		Texture2D texture = new Texture2D();
		texture.name = name;
		return texture;
	}

	/// <summary>A GUITexture at the next free place of the grid.</summary>
	static GUITexture Gui (string name, float width = 160, float height = 80) {
		// Six columns 0.14 apart, rows 0.125 lower: slot 7 is at (0.30, 0.715).
		int i = slot++;
		return Gui(name, 0.16f + i % 6 * 0.14f, 0.84f - i / 6 * 0.125f, 1, width, height);
	}

	static GUITexture Gui (string name, float x, float y, float z, float width = 160, float height = 80) {
		GameObject g = Obj(name, x, y, z);
		// With a zero scale, GetScreenRect is just the position times the screen plus the inset:
		// on 1280×720, slot 7 covers 160×80 from (384, 514.8).
		g.transform.localScale = new Vector3(0, 0, 1);
		GUITexture texture = g.AddComponent<GUITexture>();
		texture.texture = Blank("blank");
		texture.pixelInset = new Rect(0, 0, width, height);
		return texture;
	}

	static void Guis (params string[] names) {
		foreach (string name in names) Gui(name);
	}

	static void Backs (params string[] names) {
		// Backgrounds all sit at (0,0,0) and take no grid place.
		foreach (string name in names) Gui(name, 0, 0, 0);
	}
}

/// <summary>
/// A button of the menu's exit panel, as the scene's UI wires it: a tap calls ButtonActions with its name.
/// </summary>
public class ExitButton : MonoBehaviour {
	public menu screen;

	void OnMouseDown () {
		// Passes the button object's own name, "Yes" or "No", to the menu that Menu set.
		screen.ButtonActions(name);
	}
}
