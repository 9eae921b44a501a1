/// <summary>
/// Match result with implicit values kWin 0, kLose 1, kDraw 2.
/// </summary>
public enum PvpResIsWin
{
	kWin,
	kLose,
	kDraw,
}
