/// <summary>
/// State of the gear lever, which swipe sets: up is reverse (swipegear), right is park.
/// </summary>
public class changetexture {
	public static bool swipegear;
	public static bool park;
}
