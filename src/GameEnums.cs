/*
 * Holds shared string keys for saved game data. They are static and not readonly, so any script
 * can read or reassign them.
 */
using UnityEngine;

public static class GameEnums {


public static string Score = "Scoredata";
public static string Truck2unlocked = "bike1data";
public static string Truck3unlocked = "bike2data";
public static string Truck4unlocked = "bike3data";
public static string Truck5unlocked = "bike4data";
public static string TotalUnlockedLevs = "allleveldata";
public static string NoAdsDone = "noadsdata";


public static string gplusclicked = "gplus";
}
