/// <summary>
/// A menu bar button: a button with a sprite drawn over it.
/// </summary>
public class MenuBarButton : UIButton
{
	public string frontEffectSprite;
}
