/*
 * Play level scenes through the global host and check the truck's start, controls, gearbox, drive
 * modes, steering, camera views, countdown, collisions and pause, reading component and static
 * state. Each test begins with Play.Start, which resets the scripts' statics and restarts in Menu.
 * Most tests then call Play.StartLevel, which loads a level and taps start. The order and length
 * of the Run waits fix the game time between checks, so changing one wait can move a later check
 * across a timed event.
 */
using UnityEngine;
using Xunit;

public class LevelTests {
	[Fact]
	public void TheSelectedTruckWaitsFrozenUntilTheStartButtonFreesIt () {
		Play.Start();
		// Set before the load so that the level spawns this truck; the spawned object is a clone,
		// so its name carries the (Clone) suffix.
		selectedBikeData.selectedbike = "truck3";
		Play.Run("load level1", "wait 0.5");
		JControlledCar truck = Play.Truck();
		Assert.Equal("truck3(Clone)", truck.name);
		Assert.Equal(Play.Find("Playerpos").transform.position, truck.transform.position);
		// Until start is tapped, the truck is kinematic at Playerpos and the play buttons are
		// inactive, so GameObject.Find, which skips inactive objects, returns null for them.
		Assert.True(truck.GetComponent<Rigidbody>().isKinematic);
		Assert.Null(GameObject.Find("NewPlayareabtns"));
		Assert.Null(GameObject.Find("pause"));
		// Play.Gui reaches the pause texture through the host's object list even while it is
		// inactive; clicking its rect before start must not pause, so the time scale stays 1.
		Vector2 pause = Play.Gui("pause").GetScreenRect().center;
		Play.Run(System.FormattableString.Invariant($"click {pause.x} {pause.y}"));
		Assert.Equal(1, Time.timeScale);

		// The start button is still absent 2.9 seconds after entering Cube1 and is tapped at 3.1
		// seconds, so it appears within that 0.2-second window.
		Play.Run("enter Cube1", "wait 2.9");
		Assert.Null(GameObject.Find("start"));
		Play.Run("wait 0.2", "tap start", "wait 0.1");
		Assert.False(truck.GetComponent<Rigidbody>().isKinematic);
		Assert.NotNull(GameObject.Find("NewPlayareabtns"));
		Assert.NotNull(GameObject.Find("pause"));
		Assert.NotNull(GameObject.Find("timerBG"));
		Assert.Null(GameObject.Find("start"));
		// Starting sets camera view 3 and a level1 countdown of 01:40, that is 100 seconds.
		Assert.Equal(3, JControlledCar.camview);
		Assert.Equal("01:40", PlayerLoop.labels[0].Value);

		// Once started, a checkpoint brings the start button back no more.
		Play.Run("enter Cube2", "wait 3.1");
		Assert.Null(GameObject.Find("start"));
	}

	[Fact]
	public void PedalsGearAndWheelDriveTheTruck () {
		Play.Start();
		Play.StartLevel(1);
		Play.Run("hold UpArrow 0.2");
		Assert.Equal(0, Play.Truck().CurrentGear);
		// Gear 0 with throttle puts 45 * -4 torque on wheel 2 and none on wheel 0; a held touch at
		// 1194,153 also drives wheel 3, and the brake tap sets the body's drag to 5.
		Assert.Equal(45 * -4f, Play.Wheel(2).motorTorque);
		Assert.Equal(0, Play.Wheel(0).motorTorque);
		Play.Run("touch 1194 153 1194 153 0.2");
		Assert.Equal(45 * -4f, Play.Wheel(3).motorTorque);
		Play.Run("tap brake");
		Assert.Equal(5, Play.Truck().GetComponent<Rigidbody>().drag);

		// The vertical swipe at x 883 sets swipegear and gear 1, which flips the torque sign to 25
		// * 4.
		Play.Run("drag 883 128 883 300", "hold UpArrow 0.2");
		Assert.True(changetexture.swipegear);
		Assert.Equal(1, Play.Truck().CurrentGear);
		Assert.Equal(25 * 4f, Play.Wheel(2).motorTorque);

		// A touch dragged from 200,250 to 300,154 steers wheel 0 past 25 degrees, while wheel 2
		// does not steer.
		Play.Run("touch 200 250 300 154 0.5");
		Assert.True(Play.Wheel(0).steerAngle > 25);
		Assert.Equal(0, Play.Wheel(2).steerAngle);

		// PageUp and PageDown each step the gear by one, here from 1 to 2 and back.
		Play.Run("key G", "key PageUp");
		Assert.Equal(2, Play.Truck().CurrentGear);
		Play.Run("key PageDown");
		Assert.Equal(1, Play.Truck().CurrentGear);
	}

	[Fact]
	public void AutomaticGearboxShiftsByEngineRpm () {
		Play.Start();
		Play.StartLevel(1);
		Play.Run("drag 883 128 883 300", "hold UpArrow 0.1");
		Assert.Equal(1, Play.Truck().CurrentGear);
		// Setting every wheel collider's rpm to 1000 while the throttle is held shifts up to gear
		// 2; dropping rpm to 0 shifts back down within 0.1 seconds with no throttle.
		foreach (WheelData w in Play.Truck().wheels) w.col.rpm = 1000;
		Play.Run("hold UpArrow 0.1");
		Assert.Equal(2, Play.Truck().CurrentGear);
		foreach (WheelData w in Play.Truck().wheels) w.col.rpm = 0;
		Play.Run("wait 0.1");
		Assert.Equal(1, Play.Truck().CurrentGear);
	}

	[Fact]
	public void WheelDriveCyclesFrontAllBackAndTheNeedleFollows () {
		Play.Start();
		Play.StartLevel(1);
		Play.Run("wait 1");
		// The needle starts at 102 degrees, the same angle later asserted for Back; the checks
		// compare only the quaternion's x, to two digits.
		Assert.Equal(Quaternion.Euler(102, 0, 0).x, Play.Find("needle").transform.localRotation.x, 2);
		JWheelType[] cycle = { JWheelType.Front, JWheelType.All, JWheelType.Back };
		float[] needle = { 0, 51, 102 };
		for (int i = 0; i < 3; i++) {
			// Each T press moves to the next drive in the array. Of wheels 0 and 2, Front powers
			// only 0, Back only 2, and All both. The needle then settles within a second at 0, 51
			// or 102 degrees.
			Play.Run("key T", "hold UpArrow 0.1");
			Assert.Equal(cycle[i], Play.Truck().wheelDrive);
			Assert.Equal(cycle[i] != JWheelType.Back, Play.Wheel(0).motorTorque != 0);
			Assert.Equal(cycle[i] != JWheelType.Front, Play.Wheel(2).motorTorque != 0);
			Play.Run("wait 1");
			Assert.Equal(Quaternion.Euler(needle[i], 0, 0).x, Play.Find("needle").transform.localRotation.x, 2);
		}
	}

	[Fact]
	public void SteeringWheelSpringsBackAt220DegreesASecond () {
		Play.Start();
		Play.StartLevel(1);
		Play.Run("touch 200 250 300 154 0.5");
		// The drag leaves the steering wheel at -90 degrees. Released, it returns toward 0 at 220
		// degrees a second: after 0.2 seconds it reads -90 + 44 = -46. After 0.5 seconds, 110
		// degrees of travel would overshoot, so it stops at 0 and stays there.
		float held = steerworking.wheelAngle;
		Assert.Equal(-90, held, 0);
		Play.Run("wait 0.2");
		Assert.Equal(held + 220 * 0.2f, steerworking.wheelAngle, 1);
		Play.Run("wait 0.3");
		Assert.Equal(0, steerworking.wheelAngle);
		Play.Run("wait 0.1");
		Assert.Equal(0, steerworking.wheelAngle);
	}

	[Fact]
	public void CameraButtonCyclesViewsAndTheCountdownEndsTheLevel () {
		Play.Start();
		Play.StartLevel(8);
		// Level 8 counts down from 06:40, that is 400 seconds. After 3 seconds, three 0.1-second
		// camera waits and 396 more, about 399.3 seconds have passed and the level still runs; one
		// more second ends it in levelfail.
		Assert.Equal("06:40", PlayerLoop.labels[0].Value);
		Play.Run("wait 3");
		Transform camera = Play.Find("Main Camera").transform, truck = Play.Find("truck").transform;
		// Default view 3 keeps the camera 5 to 21 units above the truck and 22 to 24 units away
		// horizontally.
		Assert.InRange(camera.position.y, truck.position.y + 5, truck.position.y + 21);
		Assert.InRange(Vector2.Distance(new Vector2(camera.position.x, camera.position.z), new Vector2(truck.position.x, truck.position.z)), 22, 24);

		// camsymbol cycles the views 3, 4, 2 and back to 3; view 4 hides the driver, and view 2
		// shows it with the camera at Driverposition.
		Play.Run("button camsymbol", "wait 0.1");
		Assert.Equal(4, JControlledCar.camview);
		Assert.Null(GameObject.Find("driver"));
		Play.Run("button camsymbol", "wait 0.1");
		Assert.Equal(2, JControlledCar.camview);
		Assert.NotNull(GameObject.Find("driver"));
		Assert.Equal(Play.Find("Driverposition").transform.position, camera.position);
		Play.Run("button camsymbol", "wait 0.1");
		Assert.Equal(3, JControlledCar.camview);

		Play.Run("wait 396");
		Assert.Equal("level8", Play.Scene);
		Play.Run("wait 1");
		Assert.Equal("levelfail", Play.Scene);
	}

	[Fact]
	public void ObstacleFailsDestinationCompletesAndTriggersShowArrows () {
		Play.Start();
		Play.StartLevel(1);
		// Colliding with obstacle fails at once. Destination completes level1 at once, completes
		// level3 only between 2.8 and 3.1 seconds later, and sends level10 to Gamewin.
		Play.Run("collide obstacle", "wait 0.1");
		Assert.Equal("levelfail", Play.Scene);

		Play.StartLevel(1);
		Play.Run("collide Destination", "wait 0.1");
		Assert.Equal("levelcomplete", Play.Scene);

		Play.StartLevel(3);
		Play.Run("collide Destination", "wait 2.8");
		Assert.Equal("level3", Play.Scene);
		Play.Run("wait 0.3");
		Assert.Equal("levelcomplete", Play.Scene);

		Play.StartLevel(10);
		Play.Run("collide Destination", "wait 0.1");
		Assert.Equal("Gamewin", Play.Scene);

		// In level 4 the three arrows start inactive; after trigger7, trigger8, trigger9 and
		// Pickup are entered, all three show and destmove is set.
		Play.StartLevel(4);
		foreach (string arrow in new[] { "arw01ToBeHide", "arw01ToBeHide2", "arw01ToBeHide3" }) Assert.Null(GameObject.Find(arrow));
		Play.Run("enter trigger7", "enter trigger8", "enter trigger9", "enter Pickup");
		foreach (string arrow in new[] { "arw01ToBeHide", "arw01ToBeHide2", "arw01ToBeHide3" }) Assert.NotNull(GameObject.Find(arrow));
		Assert.True(JControlledCar.destmove);
	}

	[Fact]
	public void PauseStopsTimeAndSoundUntilClosed () {
		Play.Start();
		Play.StartLevel(1);
		// Pausing stops time and sound: restSeconds and wheel 2's torque stay unchanged through a
		// second of held throttle.
		Play.Run("tap pause", "wait 0.1");
		Assert.NotNull(GameObject.Find("pausescreen"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		float left = newsmoothfollow.restSeconds;
		Play.Run("hold UpArrow 1");
		Assert.Equal(left, newsmoothfollow.restSeconds);
		Assert.Equal(0, Play.Wheel(2).motorTorque);
		// mgames opens the store search from the pause screen, and close restores the time scale
		// and volume.
		Play.Run("tap mgames", "tap close");
		Assert.True(Play.Logged("url: market://search?q=pub:"));
		Assert.Null(GameObject.Find("pausescreen"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);

		// retry reloads level1, giving the second such scene line since Start, with time running
		// again; home returns to Menu.
		Play.Run("tap pause", "wait 0.1", "tap retry", "wait 0.1");
		Assert.Equal(2, PlayerLoop.lines.FindAll(l => l == "scene: level1").Count);
		Assert.Equal(1, Time.timeScale);
		Play.StartLevel(1);
		Play.Run("tap pause", "wait 0.1", "tap home", "wait 0.1");
		Assert.Equal("Menu", Play.Scene);
	}
}
