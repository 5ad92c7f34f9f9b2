// the night's state that the scene's scripts share

public class SaveManager {

	/// <summary>
	/// Start never resets day; each day cuts Freddy's waits by four ticks.
	/// </summary>
	public static int day;
	public static int mapstate;
	public static int camerapower;
	public static int doorpower;

	public static bool mapdisplayed;
	public static bool buttonhaspressed;
	public static bool door1closed;
	public static bool door2closed;
	public static bool moergamers;
}
