/// <summary>
/// A shared music volume, starting at full volume 1.
/// </summary>
public class MMusic {
	public static float volume = 1f;
}
