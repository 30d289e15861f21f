/// <summary>
/// The game's state shared between screens.
/// </summary>
public class Constants
{
	public static int currentcar;
	public static int currentlevel;
	public static float tyredistance;
	public static string videoadname;
}
