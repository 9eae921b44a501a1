/// <summary>
/// S2C_MakeNickname.result: 0 is success.
/// </summary>
public enum MakeNicknameResult
{
    kNicknameMakeSuccess = 0,
    kInvalidNickname = 1,
    kAlreadyMakeNickname = 2,
    kSameNickname = 3,
}
