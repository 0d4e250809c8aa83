using UnityEngine;

/// <summary>
/// Where the ad banner sits on the screen; the ad network itself is not part of the game's code.
/// </summary>
public class MBanner {
	public static float height;

	public static void resize(){
		// A 50 dp banner; at 160 dpi a dp is one pixel.
		height = 50 * Screen.dpi / 160;
	}
}
