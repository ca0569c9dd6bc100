/// <summary>
/// The name of the chosen truck's prefab in Resources, kept across scene loads.
/// </summary>
public class selectedBikeData {
	public static string selectedbike;
}
