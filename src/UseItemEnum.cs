/// <summary>
/// Item use codes starting at 4: kConsumeItem is 4 and kFragmentItem is 5.
/// </summary>
public enum UseItemEnum
{
	kConsumeItem					= 4,
	kFragmentItem					= 5,
};
