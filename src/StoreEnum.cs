/// <summary>
/// Declared as an enum; reading 6 as a count needs an int cast.
/// </summary>
public enum StoreEnum
{
	kMaxSellItemCount		= 6,	// 한번에 팔수 잇는 아이템 갯수
};
