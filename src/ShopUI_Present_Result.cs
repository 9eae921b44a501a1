/// <summary>
/// kUnkownErr is 99; values 2 to 98 are unnamed.
/// </summary>
public enum ShopUI_Present_Result
{
	kSuccess				= 0,
	kNotFoundFriend			= 1,		// 친구를 찾을 수 없음
	kUnkownErr				= 99,		// 알수 없는 오류
};
