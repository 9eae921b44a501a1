/// <summary>
/// Prologue text alignment choices, implicitly numbered kCenter 0, kLeft 1, kRight 2.
/// </summary>
public enum PrologueTextAlignTypeEnum
{
	kCenter,
	kLeft,
	kRight,
};
