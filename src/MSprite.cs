/// <summary>
/// A UI sprite with MUIComponent's scale, size and alpha, adding nothing.
/// </summary>
public class MSprite : MUIComponent {
}
