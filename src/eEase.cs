//
// 보간 타입
// 모두 float 형식.
//
public enum eEase
{
	/// <summary>
	/// Linear takes implicit value 0, and each later curve family holds four consecutive values in
	/// the order In, Out, InOut, OutIn.
	/// </summary>
	Linear,
	/// <summary>
	/// Quad spans 1 to 4, so inserting a member shifts every later value.
	/// </summary>
	EaseInQuad,
	EaseOutQuad,
	EaseInOutQuad,
	EaseOutInQuad,
	EaseInCubic,
	EaseOutCubic,
	EaseInOutCubic,
	EaseOutInCubic,
	EaseInQuart,
	EaseOutQuart,
	EaseInOutQuart,
	EaseOutInQuart,
	EaseInQuint,
	EaseOutQuint,
	EaseInOutQuint,
	EaseOutInQuint,
	EaseInSine,
	EaseOutSine,
	EaseInOutSine,
	EaseOutInSine,
	EaseInExpo,
	EaseOutExpo,
	EaseInOutExpo,
	EaseOutInExpo,
	EaseInCirc,
	EaseOutCirc,
	EaseInOutCirc,
	EaseOutInCirc,
	EaseInElastic,
	EaseOutElastic,
	EaseInOutElastic,
	EaseOutInElastic,
	EaseInBack,
	EaseOutBack,
	EaseInOutBack,
	EaseOutInBack,
	/// <summary>
	/// Bounce spans 37 to 40, making 41 members in all.
	/// </summary>
	EaseInBounce,
	EaseOutBounce,
	EaseInOutBounce,
	EaseOutInBounce,
};
