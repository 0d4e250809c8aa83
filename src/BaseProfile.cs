/// <summary>
/// Sound and music volumes, each starting at full volume 1.
/// </summary>
public class BaseProfile {
	public float soundVolume = 1f;
	public float musicVolume = 1f;
}
