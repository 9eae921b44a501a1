/// <summary>
/// kMaxToolTip and kMaxGetExp share 7, so a switch cannot list both.
/// </summary>
public enum PetUpEnum
{
	kMaxUseItemNO	= 5,	// 한 페이지 사용 아이템 갯수
	kMaxToolTip		= 7,
	kMaxGetExp		= 7,	// 최대 획득 경험치 자리수
};
