/// <summary>
/// Set once the start button has freed the truck.
/// </summary>
public class moveCarNow {
	public static bool startnow1;
}
