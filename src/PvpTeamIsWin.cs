/// <summary>
/// Team match result, numbered like PvpResIsWin: kWin 0, kLose 1, kDraw 2.
/// </summary>
public enum PvpTeamIsWin
{
	kWin,
	kLose,
	kDraw,
}
