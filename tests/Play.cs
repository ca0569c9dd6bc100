using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one global player: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the host as a player would, from a fresh start of the game.
/// </summary>
static class Play {
	static Dictionary<FieldInfo, object> firstValues;

	/// <summary>
	/// A fresh process: the scripts' statics back to their first values, then the host's start in Menu.
	/// </summary>
	public static void Start () {
		if (firstValues == null) {
			firstValues = typeof(menu).Assembly.GetTypes()
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(f => !f.IsLiteral && !f.IsInitOnly)
				.ToDictionary(f => f, f => f.GetValue(null));
		}
		foreach (KeyValuePair<FieldInfo, object> first in firstValues) first.Key.SetValue(null, first.Value);
		Host.Start();
	}

	public static void Run (params string[] commands) {
		foreach (string command in commands) Host.Run(command);
	}

	public static bool Logged (string text) {
		return PlayerLoop.lines.Any(line => line.Contains(text));
	}

	public static string Scene { get { return Application.loadedLevelName; } }

	/// <summary>
	/// Plays level n up to the start: the truck enters the first checkpoint and the start button is tapped.
	/// </summary>
	public static void StartLevel (int n) {
		Run("load level" + n, "wait 0.5", "enter Cube1", "wait 3.1", "tap start", "wait 0.1");
	}

	public static GameObject Find (string name) {
		return PlayerLoop.objects.FirstOrDefault(o => o.name == name);
	}

	public static GUITexture Gui (string name) {
		return Find(name).GetComponent<GUITexture>();
	}

	public static JControlledCar Truck () {
		return PlayerLoop.objects.Select(o => o.GetComponent<JControlledCar>()).First(c => c != null);
	}

	public static WheelCollider Wheel (int i) {
		return Truck().wheels[i].col;
	}
}
