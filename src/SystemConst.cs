using UnityEngine;

/// <summary>
/// All members are const, so each value is compiled into every use.
/// </summary>
public static class SystemConst
{
    public const float ClickInterval = 0.3f;//싱글클릭과 더블클릭을 판단할 기준 시간/

    public const int ClickArea = 30;//클릭 오브젝트를 선택할 영역(28 = 블럭 가로,세로 1/2) <- 0으로 하면 그 컬라이더만, 클수록 큰범위 판단

    public const float LoadingScreenDestroyDelay = 0.5f;

    public const float BlendTime = 0.2f;

    public const float AudioDistLimit = 3f;

	public const float PointingRayCastDist = 200f;
}
