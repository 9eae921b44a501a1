/// <summary>
/// Only 0 is success; kInvalidSession is 1 and kAbusing 2.
/// </summary>
public enum PvpTeamEnd
{
	kSuccess,			// 정상종료
	kInvalidSession,	// 세션 불일치
	kAbusing,			// 욕설 체크
}
