/// <summary>
/// Explicit values 0 to 7 in declaration order; Ready is the default.
/// </summary>
public enum PvpCheckInfoState
{
	Ready			= 0,
	CheckingRoom	= 1,		// 방이 있는지 체크
	EnterRoom		= 2,		// 방 들어가기 State
	Waitting		= 3,
	WaitAccept		= 4,
	AccepteInvite	= 5,
	AskerConnect	= 6,
	FriendConnect	= 7,
}
